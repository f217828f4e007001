/*
 * Entity Framework context for one Opera SQL database. It opens its connection from a raw
 * connection string or from a database id, reports failures through LastException rather than
 * throwing, and registers itself in DatabaseContextList under its connection string while open.
 * Saving is gated by its own OperaLockingApi: SaveChanges refuses to write to any table this
 * context has not locked. It then gives new entities record ids reserved in batches by a stored
 * procedure, lets each added or modified entity run PreSave, and has Entity Framework write.
 * Callers therefore open the database, lock tables through DataLockingManager, then save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure;
using System.Data.Entity;

using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Locking;

namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    using System = global::System;
    public class CoreContext : DbContext
    {
        /// <summary>
        /// Supplies the Databases lookup that SetConnectionString uses to turn a database id into a
        /// connection string.
        /// </summary>
        public ICoreObjects CoreServiceObject { get; private set; }
        /// <summary>
        /// Never null after construction. Each failed open replaces it, but a later successful open
        /// leaves the previous value in place, so check the bool result before reading it.
        /// </summary>
        public DatabaseContextException LastException { get; set; }

        /// <summary>
        /// Each context has its own lock tracker, and SaveChanges asks only this instance whether a
        /// table is locked. Locks taken through any other OperaLockingApi do not let this context
        /// save.
        /// </summary>
        internal OperaLockingApi DataLockingManager { get; set; } = new OperaLockingApi();

        public CoreContext(ICoreObjects coreServiceObject)
        {
            this.CoreServiceObject = coreServiceObject;
            // Starts as a None entry with empty texts so callers can read LastException without a
            // null check.
            this.LastException = new DatabaseContextException(DatabaseContextExceptionTypes.None, string.Empty, string.Empty);
        }

        
        




        /// <summary>
        /// Passes an empty database id, so failure details read "database ''".
        /// </summary>
        public bool OpenDatabaseWithConnectionString(string connectionString)
        {
            return OpenDatabaseConnection(connectionString, "");
        }







        /// <summary>
        /// Ids beginning with "C" are looked up as company databases; every other id, including
        /// ones beginning with "S", is looked up as a system database. For example "C1" goes to
        /// GetOperaCompanyConnectionString and "S1" to GetOperaSystemConnectionString. A null id
        /// throws NullReferenceException at StartsWith.
        /// </summary>
        protected bool SetConnectionString(string databaseId)
        {
            string connectionString = string.Empty;
            if (databaseId.StartsWith(DatabaseIdPrefixes.Company))
                connectionString = this.CoreServiceObject.Databases.GetOperaCompanyConnectionString(databaseId);
            else
                connectionString = this.CoreServiceObject.Databases.GetOperaSystemConnectionString(databaseId);

            return OpenDatabaseConnection(connectionString, databaseId);
        }

        /// <summary>
        /// Returns true only when the connection opened. On false, LastException says whether the
        /// string was empty or the open failed. The connection is opened here and left open for
        /// Entity Framework to use.
        /// </summary>
        protected bool OpenDatabaseConnection(string connectionString, string databaseId = "")
        {
            // The old registration is dropped before the new string is assigned, because
            // DatabaseContextList finds entries by the context's current connection string. The
            // string is assigned even when it is empty.
            bool result = true;

            //Release any previous connectionString;
            DatabaseContextList.UnregisterContext(this);

            //Set New ConnectionString;
            this.Database.Connection.ConnectionString = connectionString;

            //Check for null ConnectionString, if null fail
            if (string.IsNullOrEmpty(connectionString))
            {
                // An empty string is recorded as CannotFindDatabase without any attempt to open.
                this.LastException = new DatabaseContextException(DatabaseContextExceptionTypes.CannotFindDatabase, "Cannot find database", "No connection string can be found for database '" + databaseId + "'");
                result = false;
            }
            else
            {
                try
                {
                    // Registration follows a successful Open only, so GetMyContext never returns a
                    // context whose open failed.
                    this.Database.Connection.Open();
                    DatabaseContextList.RegisterContext(this);
                }
                catch (Exception ex)
                {
                    // The message includes the database id.
                    this.LastException = new DatabaseContextException(DatabaseContextExceptionTypes.CannotOpenDatabase, "Cannot open database", "Cannot open database '" + databaseId + "'. Reason: " + ex.Message);
                    // The exception is swallowed; its message survives only in
                    // LastException.Details.
                    result = false;
                }
            }
            return result;
        }



        /// <summary>
        /// Prefixes compared against the start of a database id in SetConnectionString.
        /// </summary>
        protected static class DatabaseIdPrefixes
        {
            public const string Company = "C";
            public const string System = "S";
        }


        /// <summary>
        /// Unregistering runs before base.Dispose, while this context's Database and connection
        /// string can still be read.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Release connectionString.
            DatabaseContextList.UnregisterContext(this);
            base.Dispose(disposing);
        }

        #region "Save Changes"
        /// <summary>
        /// Saving runs in a fixed order: check locks, number new records, call PreSave, then write.
        /// Every tracked entity that is added, modified or deleted must be a CoreModelClass,
        /// otherwise the cast throws InvalidCastException; unchanged entities are not checked.
        /// Table names are collected once each, so two modified rows of one table yield a single
        /// lock check.
        /// </summary>
        public override int SaveChanges()
        {
            //Check to see if any tables are not locked and throw an exception.
            var tables = this.ChangeTracker.Entries()
                            .Where(e => e.State == EntityState.Added || e.State == EntityState.Deleted || e.State == EntityState.Modified)
                            .Select(e => ((CoreModelClass)e.Entity).GetTableName())
                            .Select(e => e)
                            .GroupBy(e => e)
                            .Select(e => e.Key)
                            .ToList();

            // If, say, tables A and B have pending changes and only A is locked, the exception
            // below names B, and nothing is numbered, notified or written.
            var unlockedTables = tables.Where(t => !DataLockingManager.IsTableLocked(t)).ToList();
            if (unlockedTables.Count() > 0)
            {
                throw new System.Exception("Attempting to save changes to unlocked table(s) " + string.Join(", ", unlockedTables) + ". These table(s) must be locked in order for changes to be saved.");
            }

            //Return just Added entries
            var addedEntities = this.ChangeTracker.Entries().Where(p => p.State == EntityState.Added).Select(p => (CoreModelClass)p.Entity).Where(p => p.RecordId < 1).ToArray();
            // Only added entities whose RecordId is below 1 are numbered; an added entity that
            // already carries a positive id keeps it. Numbering happens before PreSave, so PreSave
            // sees the final id.
            SetNewRecordId(addedEntities);

            //All Added/Modified entities are notified before saving
            foreach (CoreModelClass entity in this.ChangeTracker.Entries().Where(e => e.State == EntityState.Added || e.State == EntityState.Modified).Select(e => (CoreModelClass)e.Entity))
            {
                //Notify Entity
                entity.PreSave(this);
            }

            //Save Data
            int saveResult = base.SaveChanges();

            // The count is whatever base SaveChanges reports.
            return saveResult;
        }

        /// <summary>
        /// Entities are grouped by table name, and one block is reserved per table. For example,
        /// three entities of table T and one of U give GetNewRecordIdBatch(T, 3) and
        /// GetNewRecordIdBatch(U, 1). If the first returns 41, the T entities get 41, 42 and 43 in
        /// array order. An empty array makes no database call.
        /// </summary>
        public void SetNewRecordId(params CoreModelClass[] allEntities)
        {
            var tableNames = allEntities.Select(t => t.GetTableName()).GroupBy(t => t).Select(t => new KeyValuePair<string, int>(t.Key, t.Count())).ToArray();
            foreach (var tableName in tableNames)
            {
                int recordBatchCount = tableName.Value;

                int newRecordId = GetNewRecordIdBatch(tableName.Key, recordBatchCount);
                foreach (var entity in allEntities.Where(t => t.GetTableName() == tableName.Key))
                {
                    entity.RecordId = newRecordId;
                    newRecordId++;
                }
            }
        }

        /// <summary>
        /// Runs pgspTableIDGet with the table name and count and returns the tnRecordID output,
        /// which SetNewRecordId treats as the first of batchTotal consecutive ids. The tnReturn
        /// output is not read here. A name longer than the parameter Size of 30 is cut to 30
        /// characters. If tnRecordID comes back as DBNull, ToString gives an empty string and
        /// Int32.Parse throws FormatException.
        /// </summary>
        public int GetNewRecordIdBatch(string tableName, int batchTotal)
        {
            Int32 getRecordIdReturnValue = -1;

            //Add some paramaters
            SqlParameter prmgetRecordIdReturn = new SqlParameter() { ParameterName = "tnReturn", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
            SqlParameter prmgetRecordID = new SqlParameter() { ParameterName = "tnRecordID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
            SqlParameter prmTablename = new SqlParameter() { ParameterName = "tnTablename", SqlDbType = System.Data.SqlDbType.Char, Size = 30, Direction = System.Data.ParameterDirection.Input, SqlValue = tableName };
            SqlParameter prmNumberToGet = new SqlParameter() { ParameterName = "tnNumberToGet", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = batchTotal };

            //Call Opera StoredProcedure
            this.Database.ExecuteSqlCommand("pgspTableIDGet @tnReturn out, @tnTablename, @tnNumberToGet, @tnRecordID out", prmgetRecordIdReturn, prmTablename, prmNumberToGet, prmgetRecordID);

            //Read Outputs
            getRecordIdReturnValue = Int32.Parse(prmgetRecordID.Value.ToString());


            return getRecordIdReturnValue;
        }
                          
        /// <summary>
        /// Same call pattern as GetNewRecordIdBatch but against pgspJXTableIDGet, with the table
        /// name upper-cased first; SaveChanges does not use it.
        /// </summary>
        public int GetNewJXRecordIdBatch(string tableName, int batchTotal)
        {
            Int32 getRecordIdReturnValue = -8;

            // ToUpper uses the current culture.
            tableName = tableName.ToUpper();

            //Add some paramaters
            SqlParameter prmgetRecordIdReturn = new SqlParameter() { ParameterName = "tnReturn", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
            SqlParameter prmgetRecordID = new SqlParameter() { ParameterName = "tnRecordID", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Output };
            SqlParameter prmTablename = new SqlParameter() { ParameterName = "tnTablename", SqlDbType = System.Data.SqlDbType.Char, Size = 30, Direction = System.Data.ParameterDirection.Input, SqlValue = tableName };
            SqlParameter prmNumberToGet = new SqlParameter() { ParameterName = "tnNumberToGet", SqlDbType = System.Data.SqlDbType.Int, Direction = System.Data.ParameterDirection.Input, Value = batchTotal };

            //Call Opera StoredProcedure
            this.Database.ExecuteSqlCommand("pgspJXTableIDGet @tnReturn out, @tnTablename, @tnNumberToGet, @tnRecordID out", prmgetRecordIdReturn, prmTablename, prmNumberToGet, prmgetRecordID);
            //Read Outputs
            getRecordIdReturnValue = Int32.Parse(prmgetRecordID.Value.ToString());


            return getRecordIdReturnValue;
        }
        #endregion
    }
}
