using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.SqlClient;
using SqlServerStandIn;
using Xunit;

namespace SqlServerStandIn.Tests
{
    public sealed class RoundTripTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "sqlstandin-" + Guid.NewGuid().ToString("N"));
        private readonly StandInServer _server;

        public RoundTripTests()
        {
            _server = Program.Start(0, _folder, Program.ParseUsers("sa:secret"), null);
        }

        public void Dispose()
        {
            _server.Dispose();
            try { Directory.Delete(_folder, true); } catch (IOException) { }
        }

        private string ConnectionString(string database, string password = "secret", bool mars = true)
            => "Data Source=127.0.0.1," + _server.Port + ";Initial Catalog=" + database + ";User ID=sa;Password=" + password +
               ";Encrypt=False;Pooling=False;MultipleActiveResultSets=" + mars;

        private static object Scalar(SqlConnection c, string sql, SqlTransaction tx = null, params (string, object)[] parameters)
        {
            using (var cmd = new SqlCommand(sql, c, tx))
            {
                foreach (var p in parameters) cmd.Parameters.AddWithValue(p.Item1, p.Item2);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void CreateInsertSelectAndRollBack()
        {
            using (var master = new SqlConnection(ConnectionString("master")))
            {
                master.Open();
                Assert.Equal(DBNull.Value, Scalar(master, "SELECT DB_ID(@dbName) AS DatabaseID", null, ("@dbName", "Core")));
                Scalar(master, "CREATE DATABASE [Core] COLLATE Latin1_General_CS_AS");
                Assert.NotEqual(DBNull.Value, Scalar(master, "SELECT DB_ID(@dbName) AS DatabaseID", null, ("@dbName", "Core")));
            }
            using (var c = new SqlConnection(ConnectionString("Core")))
            {
                c.Open();
                Scalar(c, "CREATE TABLE [dbo].[Settings] ([Id] [int] NOT NULL IDENTITY, [Section] [nvarchar](64) NOT NULL, [Value] [nvarchar](max), " +
                          "[Amount] [decimal](18, 2) NOT NULL, [Created] [datetime] NOT NULL, CONSTRAINT [PK_dbo.Settings] PRIMARY KEY ([Id]))");
                var id = Scalar(c, "INSERT [dbo].[Settings]([Section], [Value], [Amount], [Created])\r\nVALUES (@0, @1, @2, @3)\r\n" +
                                   "SELECT [Id]\r\nFROM [dbo].[Settings]\r\nWHERE @@ROWCOUNT > 0 AND [Id] = scope_identity()", null,
                    ("@0", "Main"), ("@1", "one"), ("@2", 12.5m), ("@3", new DateTime(2026, 12, 13, 10, 0, 0)));
                Assert.Equal(1, id);

                using (var tx = c.BeginTransaction())
                {
                    Scalar(c, "INSERT INTO [dbo].[Settings]([Section], [Amount], [Created]) VALUES (N'Gone', 1, GETDATE())", tx);
                    tx.Rollback();
                }

                using (var cmd = new SqlCommand("SELECT TOP (5) [Extent1].[Id], [Extent1].[Section], [Extent1].[Value], [Extent1].[Amount], [Extent1].[Created] " +
                                                "FROM [dbo].[Settings] AS [Extent1] ORDER BY [Extent1].[Id]", c))
                using (var r = cmd.ExecuteReader())
                {
                    var rows = new List<string>();
                    while (r.Read())
                        rows.Add(r.GetInt32(0) + "|" + r.GetString(1) + "|" + r.GetString(2) + "|" + r.GetDecimal(3) + "|" + r.GetDateTime(4).ToString("s"));
                    Assert.Equal(new[] { "1|Main|one|12.50|2026-12-13T10:00:00" }, rows);
                }
            }
        }

        [Fact]
        public void StoredProcedureGivesOutputAndReturnValues()
        {
            using (var c = new SqlConnection(ConnectionString("master")))
            {
                c.Open();
                Scalar(c, "CREATE PROCEDURE dbo.pgspUse @tnResult int OUTPUT, @tcTable nvarchar(50)\r\nAS\r\n" +
                          "SET @tnResult = LEN(@tcTable)\r\nIF @tcTable = 'bad' RETURN -1\r\nRETURN 0");
                using (var cmd = new SqlCommand("pgspUse", c) { CommandType = System.Data.CommandType.StoredProcedure })
                {
                    var result = cmd.Parameters.Add(new SqlParameter("@tnResult", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.Output });
                    cmd.Parameters.AddWithValue("@tcTable", "bad");
                    var returned = cmd.Parameters.Add(new SqlParameter("@rv", System.Data.SqlDbType.Int) { Direction = System.Data.ParameterDirection.ReturnValue });
                    cmd.ExecuteNonQuery();
                    Assert.Equal(3, result.Value);
                    Assert.Equal(-1, returned.Value);
                }
            }
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            using (var c = new SqlConnection(ConnectionString("master", "wrong", false)))
            {
                var e = Assert.Throws<SqlException>(() => c.Open());
                Assert.Equal(18456, e.Number);
            }
        }

        [Fact]
        public void MissingTableIsInvalidObjectName()
        {
            using (var c = new SqlConnection(ConnectionString("master")))
            {
                c.Open();
                var e = Assert.Throws<SqlException>(() => Scalar(c, "SELECT COUNT(*) FROM [dbo].[__MigrationHistory]"));
                Assert.Equal(208, e.Number);
            }
        }
    }
}
