/*
 * Checks the data dictionary assistant as the server loads it, using a fresh copy of
 * DataDictionaryAssistant.dll for each test. The tests query its company and system databases for
 * tables, fields, joins and data queries. They assert table counts, the data type of chosen
 * columns, and the table permissions of the SalesProcessor and SystemAdmin roles.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Pegasus.Opera3SE.CodeGeneratorInterfaces.DataDictionaryAssistant;
using Xunit;

namespace DataDictionary.Tests
{
    /// <summary>
    /// Loads DataDictionaryAssistant.dll from a live model folder the way the server's helpers do
    /// (OperaServiceHelpers UserRolesUtil.GetDataDictionaryAssistant): LoadFrom, then CreateInstance
    /// of the assistant class, cast to IDataDictionaryAssistant.
    /// </summary>
    public class DataDictionaryLoadTests
    {
        /// <summary>
        /// Assembly.CreateInstance returns null when the class name is not found, and the as cast
        /// gives null when the instance lacks the interface, so a failed load surfaces as null
        /// rather than as an exception.
        /// </summary>
        private static IDataDictionaryAssistant LoadLikeTheServer()
        {
            // A new GUID-named root for each call gives every load its own target path, so
            // File.Copy never finds an existing file, which would make it throw.
            string modelLive = Path.Combine(Path.GetTempPath(), "ddtests-" + Guid.NewGuid().ToString("N"), "ModelLive");
            string folder = Path.Combine(modelLive, "ServerSupportFiles", "DataDictionaryAssistant");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "DataDictionaryAssistant.dll");
            // The source DLL must be in the test run's base directory.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataDictionaryAssistant.dll"), file);

            return Assembly.LoadFrom(file)
                        .CreateInstance(@"Pegasus.Opera3SE.Data.DataDictionaryAssistant.DataDictionaryAssistant") as IDataDictionaryAssistant;
        }

        [Fact]
        public void LoadedAssistantAnswersCompanyAndSystemTables()
        {
            IDataDictionaryAssistant assistant = LoadLikeTheServer();

            // Null here means the class was not found or does not implement
            // IDataDictionaryAssistant.
            Assert.NotNull(assistant);
            Assert.Equal("Company", assistant.CompanyDatabase.Name);
            // Tables with no argument returns the whole list. More than 300 company tables, and
            // later more than 40 system tables, show a full dictionary was read.
            Assert.True(assistant.CompanyDatabase.Tables().Count > 300);
            // Tables with a name returns that single table.
            IDataDictionaryTable salesAccounts = assistant.CompanyDatabase.Tables("sname");
            Assert.NotNull(salesAccounts);
            Assert.Contains(salesAccounts.Fields, f => f.FieldName == "sn_account");
            // The joins are wired to both of their tables when the database is built.
            Assert.Contains(salesAccounts.ChildJoins, j => j.ChildTable.TableName == "stran");

            // The system database is a separate object from the company database, with its own
            // tables and data queries.
            Assert.True(assistant.SystemDatabase.Tables().Count > 40);
            Assert.NotNull(assistant.SystemDatabase.Tables("seqco"));
            // DataQueries is matched on its Name exactly.
            Assert.Contains(assistant.SystemDatabase.DataQueries(), q => q.Name == "XRL companies");
        }

        [Fact]
        public void MoneyAndTextColumnsAreTypedByWhatTheyHold()
        {
            IDataDictionaryAssistant assistant = LoadLikeTheServer();

            IDataDictionaryTable nominalTransactions = assistant.CompanyDatabase.Tables("ntran");
            // Money and rate columns must come back Numeric and the description column Text,
            // whatever their storage names suggest.
            Assert.Equal(FieldDataTypes.Numeric, nominalTransactions.Fields.Single(f => f.FieldName == "nt_value").DataType);
            Assert.Equal(FieldDataTypes.Numeric, nominalTransactions.Fields.Single(f => f.FieldName == "nt_fcrate").DataType);
            Assert.Equal(FieldDataTypes.Numeric, assistant.CompanyDatabase.Tables("palloc").Fields.Single(f => f.FieldName == "al_val").DataType);
            Assert.Equal(FieldDataTypes.Text, assistant.CompanyDatabase.Tables("nfact").Fields.Single(f => f.FieldName == "nf_desc").DataType);
        }

        [Fact]
        public void StateIdFlagMoneyAndMemoColumnsAreTypedAsTheSchemaHoldsThem()
        {
            IDataDictionaryAssistant assistant = LoadLikeTheServer();
            // Looks up one field's DataType by table and field name. Single throws when the field
            // is missing or listed twice, failing the test.
            Func<string, string, FieldDataTypes> type = (table, field) => assistant.CompanyDatabase.Tables(table).Fields.Single(f => f.FieldName == field).DataType;

            // state is Integer on these tables but SmallInteger on crhead, so the type is checked
            // table by table rather than by column name alone.
            foreach (string table in new[] { "cgline", "cview", "dmgroup", "dmnotes", "jview" })
                Assert.Equal(FieldDataTypes.Integer, type(table, "state"));
            Assert.Equal(FieldDataTypes.SmallInteger, type("crhead", "state"));
            Assert.Equal(FieldDataTypes.Integer, type("wfund", "id"));
            Assert.Equal(FieldDataTypes.Logical, type("njmemo", "nj_binrep"));
            Assert.Equal(FieldDataTypes.Memo, type("dmspeccnd", "details"));
            Assert.Equal(FieldDataTypes.Numeric, type("drhead", "dh_totval"));
            Assert.Equal(FieldDataTypes.Numeric, type("sdealloch", "sf_snbal1"));
            Assert.Equal(FieldDataTypes.Numeric, type("sdealloch", "sf_snbal2"));
            // palloc mixes flag columns typed Logical and similar-looking columns typed Numeric,
            // so each is named one by one.
            foreach (string field in new[] { "al_advind", "al_advtran", "al_preprd" })
                Assert.Equal(FieldDataTypes.Logical, type("palloc", field));
            foreach (string field in new[] { "al_bacsid", "al_fdec", "al_payflag" })
                Assert.Equal(FieldDataTypes.Numeric, type("palloc", field));
            Assert.Equal(FieldDataTypes.Text, type("palloc", "al_cnclchq"));
            Assert.Equal(FieldDataTypes.Integer, type("palloc", "al_unique"));

            // A system table, checked separately from the company tables above.
            IDataDictionaryTable reportEmails = assistant.SystemDatabase.Tables("adderpt");
            Assert.Equal(FieldDataTypes.Memo, reportEmails.Fields.Single(f => f.FieldName == "er_body").DataType);
            Assert.Equal(FieldDataTypes.Integer, reportEmails.Fields.Single(f => f.FieldName == "state").DataType);
            Assert.Equal(FieldDataTypes.Integer, reportEmails.Fields.Single(f => f.FieldName == "id").DataType);
        }

        [Fact]
        public void RoleReadsOnlyTheTablesOfItsModules()
        {
            IDataDictionaryAssistant assistant = LoadLikeTheServer();

            // Each table must have exactly one SalesProcessor entry for the Single calls below to
            // pass.
            var salesProcessor = assistant.UserRoleTablePermissions.Where(p => p.UserRole.Name == "SalesProcessor").ToList();

            Assert.Equal(UserRolePermissionTypes.Read, salesProcessor.Single(p => p.Table.TableName == "sname").Permission);
            Assert.Equal(UserRolePermissionTypes.NoAccess, salesProcessor.Single(p => p.Table.TableName == "pname").Permission);
            // Every SystemAdmin entry must be Read; Assert.All also passes when the role has no
            // entries.
            Assert.All(assistant.UserRoleTablePermissions.Where(p => p.UserRole.Name == "SystemAdmin"), p => Assert.Equal(UserRolePermissionTypes.Read, p.Permission));
        }
    }
}
