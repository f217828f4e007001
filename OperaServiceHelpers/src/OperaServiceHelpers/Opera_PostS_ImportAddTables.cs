/*
 * Copies rows from the add-prefixed tables into the matching seq-prefixed tables of the system
 * database reached with key "0". ExecuteHelper stores the request in fields and finds the highest
 * system id in seqco. It then runs ProcessRpLay and, only if that reports success,
 * ProcessOtherTables, each on its own connection. Rows are inserted only where no matching seq row
 * exists, with ids taken from the nextid table, and only columns present in both tables are
 * copied. seqrplay gets one row per system id plus do_update refreshes from newer add rows, while
 * seqaort is replaced outright.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data.Entity;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.Data.OperaORM;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostS.ImportAddTables", Description = "Post-Update for System - ImportAddTables", SequenceName = "PostSystemUpdate", SequenceOrder = 1000)]
    public class Opera_PostS_ImportAddTables : IServerHelper
    {
        /// <summary>
        /// Set by ExecuteHelper before any other method runs; the private helpers read their
        /// connection string from _coreObjects, so they cannot be called first.
        /// </summary>
        private CommonRequestHeader _header;
        private MessageBase _details;
        private ICoreObjects _coreObjects;
        
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            // You need to call the ExecuteHelper method to behave as expected
            // However, You can intercept the details, respond, then call ExecuteHelper
            return ExecuteHelper(header, details, coreObjects);
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            var result = new SimpleMessage() { Success = true };

            _header = header;
            _details = details;
            _coreObjects = coreObjects;


            // This call sits outside the try, so a failure while reading seqco leaves the method
            // as an exception rather than as a failed SimpleMessage.
            int systemsMax = GetMaxSystemId();

            try
            {
                result = ProcessRpLay(systemsMax);

                if (result.Success)
                {
                    result = ProcessOtherTables(systemsMax);
                }
            }
            catch (Exception ex)
            {
                // Any exception from either phase becomes this fixed text; the exception's own
                // message is not returned or logged.
                result.MessageText = $"Post-Update ImportAddTables Failed";
                result.Success = false;
            }

            return result;
        }

        private SimpleMessage ProcessRpLay(int systemsMax)
        {
            var result = new SimpleMessage() { Success = true };

            using (var connection = new SqlConnection(_coreObjects.Databases.GetOperaSystemConnectionString("0")))
            {
                connection.Open();

                // GetColumns drops each table's id column, so the intersection holds only shared
                // data columns and the inserts supply id themselves; an empty intersection skips
                // both steps.
                List<string> columnsShared = GetColumns(connection, "addrplay");
                List<string> seqColumnsSameAsShared = GetColumns(connection, "seqrplay");
                List<string> columnsSameAsShared = columnsShared.Intersect(seqColumnsSameAsShared).ToList();

                int count = 0;

                // if the match failed, don't process the table
                if (columnsSameAsShared.Count > 0)
                {
                    // STEP 1. Look in ADDRPLAY for records that don't exist in SEQRPLAY already, and insert them.
                    using (var reader = GetReader(connection, "SELECT * FROM addrplay"))
                    {
                        // Further commands run on this same connection while this reader is still
                        // open, which needs multiple active result sets enabled in the connection
                        // string.
                        if (reader.Read())
                        {
                            do
                            {
                                AddToSeqRplayIfMissing(connection, systemsMax, columnsSameAsShared, reader);
                                count++;
                            } while (reader.Read());
                        }
                    }

                    // STEP 2. Go round the loop processing changes to the different nominated fields for each distinct "do_update"
                    //         in the addrplay table.
                    using (var reader = GetReader(connection, "SELECT DISTINCT do_update FROM addrplay WHERE do_update<>''"))
                    {
                        if (reader.Read())
                        {
                            do
                            {
                                // do_update is trimmed here, yet the equality test in
                                // UpdateSeqRplayIfOlder still matches the stored value because SQL
                                // Server ignores trailing spaces when comparing strings.
                                UpdateSeqRplayIfOlder(connection, ((string)reader[0]).Trim());

                            } while (reader.Read());
                        }
                    }
                }
            }

            return result;
        }

        private void AddToSeqRplayIfMissing(SqlConnection connection, int systemsMax, List<string> columnsShared, SqlDataReader reader)
        {
            // The key columns are cast straight to string, so a NULL do_reptid or do_docid throws
            // InvalidCastException.
            string do_reptid = (string)reader["do_reptid"];
            string do_docid = (string)reader["do_docid"];

            var parameters = new Dictionary<string, object> { { "@reptid", do_reptid }, { "@docid", do_docid } };
            string filterInSeqco = "WHERE a.do_reptid=@reptid AND a.do_docid=@docid";

            string commonColumns = "(id,sysid," + string.Join(",", columnsShared) + ")";

            // Loop round the systems
            for (int sys = 0; sys <= systemsMax; ++sys)
            {
                // Alignment width 2 pads with a leading space and the quotes make a SQL literal:
                // sys 3 gives ' 3' and sys 12 gives '12', the two-character form of sysid.
                string sysId = $"'{sys,2}'";

                // The check is made per system, so a report already present for some systems is
                // only added to the rest.
                if (IsRecordMissing(connection, "seqrplay a", filterInSeqco + " AND a.sysid=" + sysId, parameters))
                {
                    int id = GetAndIncrementNextId(connection, "seqrplay");

                    // Example: with id 42, sys 3 and shared columns do_reptid,do_docid,f1 this
                    // gives "42,' 3',a.do_reptid,a.do_docid,a.f1", lining up with
                    // "(id,sysid,do_reptid,do_docid,f1)"; both lists come from the same
                    // columnsShared, so their order agrees.
                    string addIdValues = $"{id},{sysId},a." + String.Join(",a.", columnsShared);

                    string sql = "INSERT INTO seqrplay " + commonColumns + " SELECT " + addIdValues + " FROM addrplay a " + filterInSeqco;

                    RunSqlStatement(connection, sql, parameters);
                }
            }
        }

        private void UpdateSeqRplayIfOlder(SqlConnection connection, string doUpdate)
        {
            // do_update holds field names separated by single spaces; "f1 f2" becomes SET
            // seqrplay.f1=a.f1,seqrplay.f2=a.f2 plus sq_date and sq_time, and copying those
            // timestamps stops the same row qualifying again.
            var fields = doUpdate.Split(' ');

            string update = "SET " + string.Join(",", fields.Select(c => "seqrplay." + c + "=a." + c)) + ", seqrplay.sq_date=a.sq_date, seqrplay.sq_time=a.sq_time";
            string criteria = "AND ((s.sq_date<a.sq_date) OR (s.sq_date=a.sq_date AND s.sq_time<a.sq_time))";
            string doUpdateFilter = "AND a.do_update=@doupdate";

            // Joins on do_reptid and do_docid only, so the copy for every system is updated, and
            // only where its sq_date/sq_time is earlier than the add row's.
            string sql = "UPDATE seqrplay " + update + " FROM addrplay a, seqrplay s WHERE s.do_reptid=a.do_reptid AND s.do_docid=a.do_docid " + criteria + " " + doUpdateFilter;

            RunSqlStatement(connection, sql, new Dictionary<string, object> { { "@doupdate", doUpdate } });
        }

        private SimpleMessage ProcessOtherTables(int systemsMax)
        {
            var result = new SimpleMessage() { Success = true };

            using (var connection = new SqlConnection(_coreObjects.Databases.GetOperaSystemConnectionString("0")))
            {
                connection.Open();

                // The last argument names the key columns joined by '+', which AddOrUpdate splits
                // to build its match filter.
                ProcessTable(connection, systemsMax, "efld", "ef_group+ef_fldname");
                ProcessTable(connection, systemsMax, "egrp", "eg_reptid+eg_group");
                ProcessTable(connection, systemsMax, "erpt", "er_reptid");

                // With xact_abort on, any error rolls back the whole transaction, so seqaort is
                // not left emptied without the addaort rows; the insert uses SELECT *, so both
                // tables need matching column lists.
                RunSqlStatement(connection, "set xact_abort on; begin transaction; delete from seqaort; insert into seqaort select * from addaort; commit transaction;");
            }


            return result;
        }

        private SimpleMessage ProcessTable(SqlConnection connection, int systemsMax, string tableSuffix, string joinFields)
        {
            var result = new SimpleMessage() { Success = true };

            List<string> columnsShared = GetColumns(connection, "add" + tableSuffix);
            List<string> seqColumnsSameAsShared = GetColumns(connection, "seq" + tableSuffix);
            List<string> columnsSameAsShared = columnsShared.Intersect(seqColumnsSameAsShared).ToList();

            int count = 0;

            // STEP 1. Look in the add table for records that don't exist in the seq table already, and insert them.
            if (columnsSameAsShared.Count > 0)
            {
                using (var reader = GetReader(connection, $"SELECT * FROM add{tableSuffix}"))
                {
                    if (reader.Read())
                    {
                        do
                        {
                            // A row is only inserted when missing; existing seq rows keep their
                            // values, and unlike seqrplay there is no per-system copy.
                            AddOrUpdate(connection, tableSuffix, joinFields, columnsSameAsShared, reader);
                            count++;
                        } while (reader.Read());
                    }
                }
            }

            return result;
        }

        private void AddOrUpdate(SqlConnection connection, string tableName, string joinFields, List<string> columnsShared, SqlDataReader reader)
        {
            string filterInSeqco = "WHERE";
            var parameters = new Dictionary<string, object>();

            string[] fields = joinFields.Split('+');
            int i = 0;
            foreach (string field in fields)
            {
                if (i > 0)
                    filterInSeqco += " AND";
                // Example: "ef_group+ef_fldname" builds "WHERE a.ef_group=@p0 AND
                // a.ef_fldname=@p1", with the current add row's values bound to @p0 and @p1.
                filterInSeqco += $" a.{field}=@p{i}";
                parameters.Add($"@p{i}", (string)reader[field]);
                i++;
            }

            // The same filter serves both the existence check on the seq table and the SELECT from
            // the add table, since each is aliased a.
            if (IsRecordMissing(connection, "seq" + tableName + " a", filterInSeqco, parameters))
            {
                string commonColumns = "(id," + string.Join(",", columnsShared) + ")";

                int id = GetAndIncrementNextId(connection, "seq" + tableName);

                string addIdValues = $"{id},a." + String.Join(",a.", columnsShared);

                string sql = "INSERT INTO seq" + tableName + " " + commonColumns + " SELECT " + addIdValues + " FROM add" + tableName + " a " + filterInSeqco;

                RunSqlStatement(connection, sql, parameters);
            }
        }

        /// <summary> Executes sql : "select max(sysid) as maxsys from seqco" </summary>
        /// <returns> Maximum found value for "sysid"</returns>
        private int GetMaxSystemId()
        {
            int systemsMax = 0;

            using (var connection = new SqlConnection(_coreObjects.Databases.GetOperaSystemConnectionString("0")))
            {
                connection.Open();

                var reader = GetReader(connection, "select max(sysid) as maxsys from seqco");
                if (reader.Read())
                {
                    // int.Parse accepts the leading space of a padded id, so " 7" gives 7 and the
                    // per-system loop covers systems 0 to 7 inclusive.
                    systemsMax = int.Parse((string)reader["maxsys"]);
                }
            }

            return systemsMax;
        }

        /// <summary>
        /// Increments the given table's max ID value (held in the nextId table)
        /// </summary>
        /// <returns> The value before the increment</returns>
        private int GetAndIncrementNextId(SqlConnection connection, string tableName)
        {
            int id = 0;
            // When tableName has no nextid row, id stays 0 and the update below changes no row.
            using (var reader = GetReader(connection, "select nextid from nextid where tablename = '" + tableName + "'"))
            {
                if (reader.Read())
                {
                    id = (int)reader["nextId"];
                }
            }

            // Example: a stored nextid of 42 is rewritten as 43 and 42 is returned for the new
            // row.
            RunSqlStatement(connection, string.Format("update nextid set nextid = {0} where tablename = '{1}';", id + 1, tableName));

            return id;
        }

        private int RunSqlStatement(SqlConnection connection, string statement, Dictionary<string, object> parameters = null)
        {
            int recordsEffected = 0;

            using (var command = new SqlCommand(statement, connection))
            {
                AddParameters(command, parameters);
                recordsEffected = command.ExecuteNonQuery();
            }

            return recordsEffected;
        }

        /// <summary>
        /// Runs a count query, returns true if the count is zero, and false otherwise
        /// </summary>
        private bool IsRecordMissing(SqlConnection connection, string tableName, string whereClause, Dictionary<string, object> parameters = null)
        {
            // COUNT(*) always returns one int row, so Read and the cast need no guard; tableName
            // may carry an alias such as "seqrplay a".
            using (var reader = GetReader(connection, "SELECT COUNT(*) as c FROM " + tableName + " " + whereClause, parameters))
            {
                reader.Read();

                return (int)reader["c"] == 0;
            }
        }

        /// <summary>
        /// True only when every value is non-empty after trimming; a null value throws on Trim.
        /// </summary>
        private bool AreAllValuesPopulated(params string[] values)
        {
            return (values.Count(v => string.IsNullOrEmpty(v.Trim())) == 0);
        }

        /// <summary>
        /// returns a datareader using the command in commandString
        /// </summary>
        private SqlDataReader GetReader(SqlConnection connection, string commandString, Dictionary<string, object> parameters = null)
        {
            SqlCommand command = new SqlCommand(commandString, connection);
            AddParameters(command, parameters);
            return command.ExecuteReader();
        }

        private void AddParameters(SqlCommand command, Dictionary<string, object> parameters)
        {
            if (parameters == null)
                return;

            // Null values are sent as DBNull.Value because a parameter whose Value is null is not
            // sent at all and the command would fail.
            foreach (var parameter in parameters)
                command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
        }

        /// <summary>
        /// Queries the database schema to get a list of columns in the given table.
        /// </summary>
        /// <returns>A List of strings containing the column-names</returns>
        private List<string> GetColumns(SqlConnection connection, string tableName)
        {
            List<string> columns = new List<string>();

            // Matches the table name in any schema; every column except id is kept, in the order
            // the query returns them.
            string commandString = "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME='" + tableName + "'";
            using (var reader = GetReader(connection, commandString))
            {
                while (reader.Read())
                {
                    string colName = reader.GetString(0);
                    if (colName != "id")
                        columns.Add(colName);
                }
            }
            return columns;
        }

        /// <summary>
        /// Makes an attempt to get a DateTime value from the given field number
        /// </summary>
        private DateTime? AttemptGetDateTime(SqlDataReader reader, int fieldNumber)
        {
            try
            {
                // Returns null for a database NULL and also for any exception the read raises,
                // such as a non-date column or an out-of-range field number.
                if (reader.IsDBNull(fieldNumber))
                    return null;

                return reader.GetDateTime(fieldNumber);
            }
            catch { return null; }
        }
    }
}
