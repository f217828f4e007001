/*
 * Checks that OpenDatabase, given only a system number and a company letter, finds and reads the
 * matching database on a server process started by SqlServerStandIn. The test first builds C05A
 * with one hsreas row. It then gives the context a fake ICoreObjects made by CoreObjects, a
 * RealProxy. The outer proxy answers the Databases getter with a second proxy for ICoreDatabases.
 * Either proxy answers the connection-string calls by asking SqlServerStandIn for the connection
 * string of the database named in the first argument.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Xunit;

namespace OperaORM.Tests
{
    /// <summary>
    /// Opens a company database through CompanyDatabase.OpenDatabase, which asks the server's
    /// database list for the connection string of "C" + system + company, on the SQL Server stand-in.
    /// </summary>
    public class OpenDatabaseTests
    {
        static OpenDatabaseTests()
        {
            // As in CoreTests, the configuration has to be set before Entity Framework first uses
            // it, so it goes in the static constructor.
            DbConfiguration.SetConfiguration(new OfflineConfiguration());
        }

        [Fact]
        public void OpenDatabaseReadsTheCompanyTables()
        {
            using (var server = SqlServerStandIn.Start())
            {
                using (var connection = new SqlConnection(server.ConnectionString("master")))
                {
                    connection.Open();
                    // C05A is the name these tests use for system 5, company A, the pair passed to
                    // OpenDatabase below.
                    new SqlCommand("CREATE DATABASE C05A", connection).ExecuteNonQuery();
                    connection.ChangeDatabase("C05A");
                    new SqlCommand("CREATE TABLE hsreas (id int PRIMARY KEY, hs_code char(4), hs_desc char(40), hs_memo text, sq_crdate datetime, sq_crtime char(8), sq_cruser char(4), sq_amdate datetime, sq_amtime char(8), sq_amuser char(4), datecreated datetime, datemodified datetime, state smallint)", connection).ExecuteNonQuery();
                    var insert = new SqlCommand("INSERT INTO hsreas (id, hs_code, hs_desc, datecreated, datemodified, state) VALUES (@id, @code, @desc, @now, @now, @state)", connection);
                    insert.Parameters.AddWithValue("@id", 1);
                    insert.Parameters.AddWithValue("@code", "SICK");
                    insert.Parameters.AddWithValue("@desc", "Sickness");
                    insert.Parameters.AddWithValue("@now", DateTime.Now);
                    insert.Parameters.AddWithValue("@state", (short)1);
                    insert.ExecuteNonQuery();
                }

                using (var db = new CompanyDatabase(CoreObjects.For(server)))
                {
                    Assert.True(db.OpenDatabase(5, "A"), db.LastException.Details);
                    // Description is trimmed because hs_desc is char(40), which SQL Server pads
                    // with spaces to its full width.
                    Assert.Equal("Sickness", db.PersonnelAbsenceReasons.Single(r => r.ReasonCode == "SICK").Description.Trim());
                }
            }
        }

        /// <summary>
        /// The server's objects as the context sees them: its database list gives, for each database
        /// id, the database of that name on the stand-in; nothing else is answered.
        /// </summary>
        private sealed class CoreObjects : RealProxy
        {
            /// <summary>
            /// server supplies every connection string, while databases holds the ICoreDatabases
            /// proxy that the Databases getter returns. In that inner proxy itself, databases is
            /// null.
            /// </summary>
            private readonly SqlServerStandIn server;
            private readonly object databases;

            private CoreObjects(Type type, SqlServerStandIn server, object databases) : base(type)
            {
                this.server = server;
                this.databases = databases;
            }

            public static ICoreObjects For(SqlServerStandIn server)
            {
                // The inner proxy is made first so the outer one can hand it out. Both proxies
                // share the same server.
                var databases = new CoreObjects(typeof(ICoreDatabases), server, null).GetTransparentProxy();
                return (ICoreObjects)new CoreObjects(typeof(ICoreObjects), server, databases).GetTransparentProxy();
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                object result = null;
                // get_Databases is the name under which the Databases property getter reaches
                // Invoke.
                if (call.MethodName == "get_Databases")
                    result = databases;
                else if (call.MethodName == "GetOperaCompanyConnectionString" || call.MethodName == "GetOperaSystemConnectionString")
                    result = server.ConnectionString((string)call.Args[0]);
                // The ReturnMessage has no out arguments, and it carries the call's own context
                // back with the result to the proxy's caller.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
