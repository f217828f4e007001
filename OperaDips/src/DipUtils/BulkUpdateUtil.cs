using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using EntityFramework.Extensions;

namespace Pegasus.Opera3SE.OperaDips.DipUtils
{
    /// <summary>
    /// Util for handling Batch update, deletion and insertion of records on a database  
    /// </summary>
    public class BulkUpdateUtil
    {
        #region Public

        public CommonRequestHeader CommonRequestHeader { get; set; }

        public ICoreObjects CoreObjects { get; set; }

        public ProgressMessage ProgressMessage { get; set; }

        /// <summary>
        /// Bulk Insert of records into a destination table using the connection provided
        /// If sendProgressUpate is true then assign CoreObjects and Common Request Header must have a value
        /// </summary>
        public void BulkInsert<T>(List<T> entities, SqlConnection connection, string destinationTableName, bool sendProgressUpdate = false, int bulkCopyTimeout = 180, int batchSize = 10000, bool keepIdentity = false) where T : class
        {
            if (entities == null || entities.Count < 0)
            {
                throw new Exception("Bulk Insert must have a non empty list.");
            }

            if (string.IsNullOrEmpty(destinationTableName))
            {
                throw new Exception("Bulk Insert must have a destination table name.");
            }

            if (sendProgressUpdate)
            {
                if (ProgressMessage == null || CoreObjects == null || CommonRequestHeader == null)
                {
                    throw new Exception("When sending progress update, all required objects (CoreObjects, ProgressMessage, CommonRequestHeader) must be set.");
                }
            }


            if (connection == null || connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Insert Failed. Connection must be open.");
            }

            // Outside a transaction scope the connection leaves the transaction of one that has ended, as the
            // company contexts' commands do (Mono never reports that transaction disposed).
            if (System.Transactions.Transaction.Current == null)
            {
                connection.EnlistTransaction(null);
            }

            //Specific to SqlBulkCopy
            DataTable dataTable = new DataTable();
            SqlBulkCopy sqlBulkCopy = null;

            try
            {
                // The SqlBulkCopy is bound to the caller's open connection and is disposed here,
                // but the connection itself stays open and remains owned by the caller.
                using (sqlBulkCopy = new SqlBulkCopy(connection, keepIdentity ? SqlBulkCopyOptions.KeepIdentity : SqlBulkCopyOptions.Default, null))
                {
                    // Each DataTable column name is mapped to a destination column of the same
                    // name below. The property names of T must therefore match the table's column
                    // names.
                    dataTable = entities.ToDataTable();

                    sqlBulkCopy.BulkCopyTimeout = bulkCopyTimeout;
                    sqlBulkCopy.DestinationTableName = destinationTableName;
                    // Rows are sent to the server in batches of batchSize, so with the default of
                    // 10000 a list of 25000 rows goes as three batches (10000, 10000 and 5000).
                    sqlBulkCopy.BatchSize = batchSize;

                    // If send progress update is set then Bulk Copy will call the SqlRowsCopied delegate every time notify count is reached.
                    // Notify after should be set to a reasonable value so as not to have processing grind to a halt when calling the event
                    if (sendProgressUpdate)
                    {
                        // Bar2Max is set to the full row count so that the RowsCopied values
                        // reported by the handler map directly onto progress bar 2.
                        ProgressMessage.Bar2Max = entities.Count;

                        // NotifyAfter is capped at the row count. For example, 300 rows with a
                        // batchSize of 10000 gives one notification after 300 rows, while 25000
                        // rows gives notifications at 10000 and 20000.
                        if (entities.Count < batchSize)
                        {
                            sqlBulkCopy.NotifyAfter = entities.Count;
                        }
                        else
                        {
                            sqlBulkCopy.NotifyAfter = batchSize;
                        }

                        // The handler is attached only when progress is requested, and the checks
                        // above ensure that ProgressMessage, CoreObjects and CommonRequestHeader
                        // are set before it can run.
                        sqlBulkCopy.SqlRowsCopied += BulkInsert_SqlRowsCopied;
                    }

                    // Mapping by name rather than by position means the order of columns in the
                    // DataTable does not have to follow the order in the destination table.
                    foreach (DataColumn col in dataTable.Columns)
                    {
                        sqlBulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                    }

                    sqlBulkCopy.WriteToServer(dataTable);
                }
            }

            catch (SqlException ex)
            {
                //Hack channel error message to identify the Column causing the issue
                if (ex.Message.Contains("Received an invalid column length from the bcp client for colid"))
                {
                    string pattern2 = @"\d+";

                    // This fails with a format error if the message contains no digits, because
                    // Regex.Match then returns an empty value.
                    var colIndex = Convert.ToInt32(System.Text.RegularExpressions.Regex.Match(ex.Message.ToString(), pattern2).Value.ToString()) - 1;

                    FieldInfo fi = typeof(SqlBulkCopy).GetField("_sortedColumnMappings", BindingFlags.NonPublic | BindingFlags.Instance);
                    var sortedColumns = fi.GetValue(sqlBulkCopy);
                    var items = (Object[])sortedColumns.GetType().GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sortedColumns);

                    FieldInfo itemdata = items[colIndex].GetType().GetField("_metadata", BindingFlags.NonPublic | BindingFlags.Instance);
                    var metadata = itemdata.GetValue(items[colIndex]);

                    var column = metadata.GetType().GetField("column", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(metadata);
                    var length = metadata.GetType().GetField("length", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(metadata);

                    // The message of the exception thrown here replaces the original SqlException
                    // message and names the offending column and its allowed length.
                    throw new Exception(string.Format("Column: {0} contains data with a length greater than: {1}", column, length));
                }
                else
                {
                    // Any other SqlException is rethrown with its original stack trace. Exceptions
                    // that are not SqlExceptions are not caught here at all.
                    throw;
                }
            }
        }

        /// <summary>
        /// Delete records from a table, using the list of ids (RecordId column on the matching table) provided. 
        /// This uses 2 different approaches depending on the number of records to be deleted.
        /// 1. Normal LINQ to SQL approach: If the Delete count is less than 5000 records
        /// 2. Breaks up the list/records into blocks and creates a filter clause then performs the Delete. This treats the records as an IN ID(xxx,xxx,xxx,xxx). 
        /// with xxx being the RecordId on the table of the entity. 
        /// This is passed to SQL Server as a single parameter and then used to build a IN clause.
        /// </summary>
        public int DeleteRecords<T>(CompanyDatabase context, List<int> deleteRecords, string taskName, bool sendProgressUpdate) where T : CoreModelClass
        {
            // Logging goes through CoreObjects, so CoreObjects must be set before this method is
            // called, even when no progress updates are sent.
            CoreObjects.Logging.WriteTrace("Starting Bulk Delete Records for " + taskName + ".");

            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Delete Failed. Connection must be open.");
            }

            var useBatchDelete = false;

            //Check to see if records are greater than 5000 if they are then use batch delete that splits this up into batches per Max Delete Count
            if (deleteRecords.Count > MaxDeleteCount)
            {
                useBatchDelete = true;
                CoreObjects.Logging.WriteTrace(string.Format("Records to be deleted {0} count is greater than {1}. Therefore batch delete will be used.", deleteRecords.Count, MaxDeleteCount));
            }

            // This calls the private overload that takes useBatchDelete. That overload returns the
            // number of rows the database reports as deleted, which can be lower than the number
            // of ids supplied.
            int deleteRecordsCount = DeleteRecords<T>(context, deleteRecords, taskName, useBatchDelete, sendProgressUpdate);

            CoreObjects.Logging.WriteTrace("Finished Bulk Delete Records for " + taskName + ".");

            return deleteRecordsCount;
        }

        /// <summary>
        /// Delete records from a table, using the filter and Selection Expressions provided.  
        /// The selection expression should return the set of ids (RecordId column on the matching table) to be deleted. 
        /// This uses 2 different approaches depending on the number of records to be deleted.
        /// 1. Normal LINQ to SQL approach: If the Delete count is less than 5000 records
        /// 2. Breaks up the list/records into blocks and creates a filter clause then performs the Delete. This treats the records as an IN ID(xxx,xxx,xxx,xxx). 
        /// with xxx being the RecordId on the table of the entity. 
        /// This is passed to SQL Server as a single parameter and then used to build a IN clause.
        /// </summary>
        public int DeleteRecords<T>(CompanyDatabase context, Expression<Func<T, bool>> predicate, Expression<Func<T, int>> selection, string taskName, bool sendProgressUpdate = true) where T : CoreModelClass
        {
            // CoreObjects must be set before this method is called, because trace logging happens
            // ahead of every other check.
            CoreObjects.Logging.WriteTrace("Starting Bulk Delete Records for " + taskName + ".");

            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Delete Failed. Connection must be open.");
            }

            var totalRowsDeleted = 0;

            var deleteRecords = new List<int>();

            try
            {
                // When selection is null no ids are read, the list stays empty, and no rows are
                // deleted.
                if (selection != null)
                {
                    // The predicate and the projection run as one query, and the ids it returns
                    // are loaded into memory before any delete starts.
                    deleteRecords = context.Set<T>().Where(predicate).Select(selection).ToList();
                }

                if (deleteRecords.Count > 0)
                {
                    var useBatchDelete = false;

                    //Check to see if records are greater than 5000 if they are then use batch delete that splits this up into batches per Max Delete Count
                    if (deleteRecords.Count > MaxDeleteCount)
                    {
                        useBatchDelete = true;
                        CoreObjects.Logging.WriteTrace(string.Format("Records to be deleted {0} count is greater than {1}. Therefore batch delete will be used.", deleteRecords.Count, MaxDeleteCount));
                    }

                    totalRowsDeleted = DeleteRecords<T>(context, deleteRecords, taskName, useBatchDelete, sendProgressUpdate);
                }
                else
                {
                    // When there is nothing to delete, the task name is still sent as progress
                    // text so the user sees that this stage was reached.
                    if (sendProgressUpdate)
                    {
                        ProgressMessage.MessageText2 = taskName;                        

                        DipUtil.SendProgressUpdate(CoreObjects, CommonRequestHeader, ProgressMessage, false);
                    }
                }

                CoreObjects.Logging.WriteTrace("Finished Bulk Delete Records for " + taskName + ".");

                return totalRowsDeleted;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Use this method to complete a bulk delete of records where the records use cursors or foreign keys on the database are causing issues.
        /// </summary>
        public int DeleteRecords<T>(CompanyDatabase context, Expression<Func<T, bool>> predicate) where T : CoreModelClass
        {
            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Delete Failed. Connection must be open.");
            }

            // The command timeout is set on the context itself, so it stays at 6000 seconds for
            // every later command run through this context.
            context.Database.CommandTimeout = 6000;

            // EntityFramework.Extended's Delete runs a single set-based DELETE on the server
            // without loading the entities, and it returns the affected row count.
            return context.Set<T>().Where(predicate).Delete();
        }

        /// <summary>
        /// Use this method to complete a bulk delete of System records where the records use cursors or foreign keys on the database are causing issues.
        /// </summary>
        public int DeleteRecords<T>(SystemDatabase context, Expression<Func<T, bool>> predicate) where T : CoreModelClass
        {
            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Delete Failed. Connection must be open.");
            }

            // Unlike the company overload, this one leaves the context's command timeout
            // unchanged.
            return context.Set<T>().Where(predicate).Delete();
        }
               
        #endregion
       
        #region Non-Public (Protected)

        /// <summary>
        /// Both thresholds count ids, not rows affected. A list of exactly 5000 ids still takes the
        /// single-statement path.
        /// </summary>
        protected const int MaxDeleteCount = 5000;
        protected const int MaxUpdateCount = 5000;
        /// <summary>
        /// Lists of UpdateProgressMinCount ids or fewer send no intermediate progress updates while
        /// batching, only the final task-completed update.
        /// </summary>
        protected const int UpdateProgressMinCount = 100;
        /// <summary>
        /// This is decimal so that the percentage calculation below is not truncated by integer
        /// division. For example, 20 / 100 * 12345 = 2469.
        /// </summary>
        protected static readonly decimal UpdateProgressPercent = 20;
        /// <summary>
        /// Batches of this size keep each IN list of ids bounded. For example, 12345 ids give
        /// twelve batches of 1000 followed by one of 345.
        /// </summary>
        protected const int BulkBatchSize = 1000;

        #endregion

        #region Private

        /// <summary>
        /// Main method to handle deleting of records using LINQ commands. Two different methods are used depending on the count of records to be deleted
        /// 1. Normal LINQ to SQL approach: If the Delete count is less than 5000 records 
        /// 2. Breaks up the list/records into blocks and creates a filter clause then performs the Delete. This treats the records as an IN ID(xxx,xxx,xxx,xxx). 
        /// with xxx being the RecordId on the table of the entity. 
        /// This is passed to SQL Server as a single parameter and then used to build a IN clause.
        /// </summary>
        private int DeleteRecords<T>(CompanyDatabase context, List<int> deleteRecords, string taskName, bool useBatchDelete, bool sendProgressUpdate) where T : CoreModelClass
        {
            int totalRows = 0;

            if (deleteRecords.Count > 0)
            {
                if (!useBatchDelete)
                {
                    try
                    {
                        // If the single statement throws for any reason, the exception is
                        // swallowed and the whole list is retried in batches. Rows already removed
                        // before the failure are simply not matched again.
                        totalRows = this.DeleteRecords<T>(context, t => deleteRecords.Contains(t.RecordId));
                    }
                    catch
                    {
                        useBatchDelete = true;
                    }
                }

                if (useBatchDelete)
                {
                    //Variables used in progress update and actual batch update
                    int updateCount = 0;
                    decimal updateProgressCounts = 0;

                    //Only send update on progress based on 20 interval of total records
                    if (deleteRecords.Count > UpdateProgressMinCount)
                    {
                        // Progress is sent roughly every 20% of the list. For example, 12345 ids
                        // give an interval of 2469, so updates go out at 2469, 4938, 7407, 9876,
                        // 12345 and also at the last id.
                        updateProgressCounts = Math.Round(UpdateProgressPercent / 100 * deleteRecords.Count);
                    }

                    var updateIds = new List<int>();

                    // Progress bar 2 is reset and its range set even when sendProgressUpdate is
                    // false, so ProgressMessage must be set whenever the batched path runs.
                    ProgressMessage.Bar2Current = 0;
                    ProgressMessage.Bar2Max = deleteRecords.Count;

                    foreach (int id in deleteRecords)
                    {
                        updateCount++;
                        ProgressMessage.Bar2Current = updateCount;

                        updateIds.Add(id);

                        //Every batch size records (or at the end) delete the collected batch
                        if (updateCount % BulkBatchSize == 0 || updateCount == deleteRecords.Count)
                        {
                            if (updateIds != null && updateIds.Count > 0)
                            {
                                // The lambda captures the updateIds list itself rather than a copy
                                // of it. The list must therefore not be cleared until the delete
                                // has returned.
                                var batchDeleteRows = this.DeleteRecords<T>(context, t => updateIds.Contains(t.RecordId));

                                totalRows += batchDeleteRows;
                                // The list is reused for the next batch, so clearing it here stops
                                // ids from being deleted twice.
                                updateIds.Clear();

                                CoreObjects.Logging.WriteTrace(string.Format("Processed {0}", totalRows));
                            }
                        }

                        if (sendProgressUpdate && updateProgressCounts > 0)
                        {
                            // Taking the modulus with a decimal interval works because the rounded
                            // value is whole. The second condition ensures a final update is sent
                            // at the last id.
                            if (updateCount % updateProgressCounts == 0 || updateCount == deleteRecords.Count)
                            {
                                DipUtil.SendProgressUpdate(CoreObjects, CommonRequestHeader, ProgressMessage, false);
                            }
                        }
                    }
                }
            }

            //Do a final update for this stage of the import
            if (sendProgressUpdate)
            {
                // Sent on every path, including an empty list, so that the stage ends with bar 2
                // reset and the task name shown.
                TaskCompletedProgressUpdate(taskName);
            }

            return totalRows;
        }

        /// <summary>
        /// Update records from a table, using the filter and Selection Expressions provided.  
        /// The selection expression should return the set of ids (RecordId column on the matching table) to be updated. 
        /// This uses 2 different approaches depending on the number of records to be updated.
        /// 1. Normal LINQ to SQL approach: If the update count is less than 5000 records
        /// 2. Breaks up the list/records into blocks and creates a filter clause then performs the update. This treats the records as an IN ID(xxx,xxx,xxx,xxx). 
        /// with xxx being the RecordId on the table of the entity. 
        /// </summary>
        public int UpdateRecords<T>(CompanyDatabase context, Expression<Func<T, bool>> predicate, Expression<Func<T, T>> updateExpression, Expression<Func<T, int>> selection, string taskName, bool sendProgressUpdate = true) where T : CoreModelClass
        {
            // CoreObjects must be set before this method is called, because of the trace logging
            // here.
            CoreObjects.Logging.WriteTrace("Starting Bulk Update Records for " + taskName + ".");

            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Update Failed. Connection must be open.");
            }

            List<int> updateRecords;

            // Unlike the delete overload, selection is used without a null check. Any exception
            // propagates to the caller.
            updateRecords = context.Set<T>().Where(predicate).Select(selection).ToList();

            var useBatchUpdate = false;

            //Check to see if records are greater than 5000 if they are then use batch update that splits this up into batches per Max Update Count
            if (updateRecords.Count > MaxUpdateCount)
            {
                useBatchUpdate = true;
                CoreObjects.Logging.WriteTrace(string.Format("Records to be updated {0} count is greater than {1}. Therefore batch update will be used.", updateRecords.Count, MaxUpdateCount));
            }

            int updateRecordsCount = UpdateRecords<T>(context, updateExpression, taskName, updateRecords, useBatchUpdate, sendProgressUpdate);

            CoreObjects.Logging.WriteTrace("Finished Bulk Update Records for " + taskName + ".");

            return updateRecordsCount;
        }
        /// <summary>
        /// Use this method to complete a bulk update of records where the records use cursors or foreign keys on the database are causing issues.
        /// </summary>
        public int UpdateRecords<T>(CompanyDatabase context, Expression<Func<T, bool>> predicate, Expression<Func<T, T>> updateExpression) where T : CoreModelClass
        {
            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Update Failed. Connection must be open.");
            }

            // EntityFramework.Extended's Update applies the member-init expression as a single
            // server-side UPDATE and returns the affected row count.
            return context.Set<T>().Where(predicate).Update(updateExpression);
        }

        /// <summary>
        /// Use this method to complete a bulk update of records where all records in a table need to be updated.
        /// </summary>
        public int UpdateRecords<T>(CompanyDatabase context, Expression<Func<T, T>> updateExpression) where T : CoreModelClass
        {
            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Update Failed. Connection must be open.");
            }

            // There is no filter here, so every row of T's table is updated.
            return context.Set<T>().Update(updateExpression);
        }

        /// <summary>
        /// Use this method to complete a bulk update of system records where the records use cursors or foreign keys on the database are causing issues.
        /// </summary>
        public int UpdateRecords<T>(SystemDatabase context, Expression<Func<T, bool>> predicate, Expression<Func<T, T>> updateExpression) where T : CoreModelClass
        {
            if (context == null || context.Database.Connection.State != ConnectionState.Open)
            {
                throw new Exception("Bulk Update Failed. Connection must be open.");
            }

            return context.Set<T>().Where(predicate).Update(updateExpression);
        }

        /// <summary>
        /// This follows the batched delete logic, except that progress bar 2's range and current
        /// value are never set here. Progress messages are sent with whatever values
        /// ProgressMessage already holds.
        /// </summary>
        private int UpdateRecords<T>(CompanyDatabase context, Expression<Func<T, T>> updateExpression, string taskName, List<int> updateRecords, bool useBatchUpdate, bool sendProgressUpdate) where T : CoreModelClass
        {
            int totalRows = 0;

            if (updateRecords.Count > 0)
            {
                if (!useBatchUpdate)
                {
                    try
                    {
                        // If the single UPDATE throws, the whole list is retried in batches of
                        // BulkBatchSize.
                        totalRows = this.UpdateRecords<T>(context, t => updateRecords.Contains(t.RecordId), updateExpression);
                    }
                    catch
                    { 
                        useBatchUpdate = true;
                    }
                }

                if (useBatchUpdate)
                {
                    //Variables used in progress update and actual batch update
                    int updateCount = 0;
                    decimal updateProgressCounts = 0;

                    //Only send update on progress based on 20 interval of total records
                    if (updateRecords.Count > UpdateProgressMinCount)
                    {
                        // The interval is 20% of the id count, rounded. For example, 5001 ids give
                        // 1000, so updates go out every 1000 ids and at the end.
                        updateProgressCounts = Math.Round(UpdateProgressPercent / 100 * updateRecords.Count);
                    }

                    var updateIds = new List<int>();

                    foreach (int id in updateRecords)
                    {
                        updateCount++;
                        updateIds.Add(id);

                        //Every batch size records (or at the end) update the collected batch
                        if (updateCount % BulkBatchSize == 0 || updateCount == updateRecords.Count)
                        {
                            if (updateIds != null && updateIds.Count > 0)
                            {
                                // This captures the reused updateIds list, which is cleared only
                                // after the update has returned.
                                var batchUpdateRows = this.UpdateRecords<T>(context, t => updateIds.Contains(t.RecordId), updateExpression);

                                totalRows += batchUpdateRows;
                                updateIds.Clear();

                                CoreObjects.Logging.WriteTrace(string.Format("Processed {0}", totalRows));
                            }
                        }

                        if (sendProgressUpdate && updateProgressCounts > 0)
                        {
                            if (updateCount % updateProgressCounts == 0 || updateCount == updateRecords.Count)
                            {
                                DipUtil.SendProgressUpdate(CoreObjects, CommonRequestHeader, ProgressMessage, false);
                            }
                        }
                    }
                }
            }

            //Do a final update for this stage of the import
            if (sendProgressUpdate)
            {
                TaskCompletedProgressUpdate(taskName);
            }

            return totalRows;
        }

        #endregion

        #region Shared

        /// <summary>
        /// Progress update called when the SqlBulkCopyRows delegate is called.
        /// </summary>
        private void BulkInsert_SqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {
            if (CoreObjects != null && CommonRequestHeader != null && ProgressMessage != null)
            {
                // Checks on every notification whether the user session is still active. Any
                // exception it throws propagates through WriteToServer and stops the copy.
                DipUtil.IsUserStillConnected(CoreObjects, CommonRequestHeader.UserSessionId);

                // RowsCopied is cumulative across the whole copy, not per batch, so it can be
                // assigned directly to the bar position.
                ProgressMessage.Bar2Current = (int)e.RowsCopied;

                DipUtil.SendProgressUpdate(CoreObjects, CommonRequestHeader, ProgressMessage, false);
            }
        }

        /// <summary>
        /// Send a task completed progress update, reset progress bar 2
        /// </summary>
        private void TaskCompletedProgressUpdate(string taskName)
        {
            // Bar2Max = 0 marks progress bar 2 as idle for the next stage, and the task name is
            // kept as the final text for this stage.
            ProgressMessage.MessageText2 = taskName;
            ProgressMessage.Bar2Current = 0;
            ProgressMessage.Bar2Max = 0;

            DipUtil.SendProgressUpdate(CoreObjects, CommonRequestHeader, ProgressMessage, false);
        }

        #endregion
    }
}
