/*
 * Checks table and record locking on company A between two users, each a CompanyDatabase context
 * on its own connection with a distinct Workstation ID. The first test walks through exclusive
 * against shared table locks, record locks, and the release of a closed connection's locks. The
 * second holds a shared lock on the sales profile table while SalesPeriodEndProcess runs. It
 * checks that the process fails and leaves stran untouched, then succeeds and removes the
 * completed transaction once that lock is released. Seeding, running and querying go through the
 * inherited Insert, Run, Rows and Log.
 */
using System;
using System.Linq;
using System.Threading;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// Table and record locks on company A, taken through the ORM by two users, each on a workstation of their own.
    /// </summary>
    [Collection("Activations")]
    public class LockingTests : ProcessTests
    {
        public LockingTests(OperaCompany opera) : base(opera)
        {
        }

        /// <summary>
        /// Company A opened by a user at a workstation, on a connection of its own that closes with the context.
        /// </summary>
        private CompanyDatabase User(string workstation)
        {
            var context = new CompanyDatabase(Core);
            // Pooling=false means disposing the context really closes the connection, which the
            // test of lock release on close needs; Workstation ID tells the two users apart.
            Assert.True(context.OpenDatabaseWithConnectionString(0, "A", CompanyConnection + ";MultipleActiveResultSets=True;Pooling=false;Workstation ID=" + workstation));
            return context;
        }

        [Fact]
        public void TwoUsers_ATableHeldExclusivelyIsRefusedUntilUnlockedOrClosed_ARecordUntilUnlocked()
        {
            Insert("nacnt", new { na_acnt = "C100", na_type = "B", na_subt = "10", na_desc = "Cash" });
            using (var second = User("PC2"))
            {
                using (var first = User("PC1"))
                {
                    Assert.True(first.LockTables(TableLockingMode.Exclusive, CompanyTables.NominalAccounts));
                    // A shared request is refused while the other user holds the table
                    // exclusively.
                    Assert.False(second.LockTables(TableLockingMode.Shared, CompanyTables.NominalAccounts));
                    first.UnlockTables(CompanyTables.NominalAccounts);
                    Assert.True(second.LockTables(TableLockingMode.Shared, CompanyTables.NominalAccounts));

                    // Single holds because exactly one nacnt row was inserted.
                    var mine = first.NominalAccounts.Single();
                    var theirs = second.NominalAccounts.Single();
                    Assert.True(mine.LockRecord());
                    // The same account row, already locked by the first user, is refused to the
                    // second.
                    Assert.False(theirs.LockRecord());
                    mine.UnlockRecord();
                    Assert.True(theirs.LockRecord());
                    // The second user drops its record and table locks so the first can take the
                    // table exclusively again.
                    second.UnlockAllRecords();
                    second.UnlockAllTables();

                    Assert.True(first.LockTables(TableLockingMode.Exclusive, CompanyTables.NominalAccounts));
                    Assert.False(second.LockTables(TableLockingMode.Exclusive, CompanyTables.NominalAccounts));
                }
                // The first user's connection is closed: its locks go once the server has seen it go.
                bool granted = false;
                // The release is polled up to 50 times, 20 ms apart, about one second in all.
                for (int i = 0; i < 50 && !(granted = second.LockTables(TableLockingMode.Exclusive, CompanyTables.NominalAccounts)); i++)
                {
                    Thread.Sleep(20);
                }
                Assert.True(granted);
            }
        }

        [Fact]
        public void SalesPeriodEnd_WhileAnotherUserHoldsATableItLocks_StopsAndRemovesNothing_RunsOnceReleased()
        {
            Insert("sparm", new { sp_period = "Monthly", sp_retain = 0m });
            Insert("sprfls", new { sc_code = "P1", sc_name = "Standard", sc_open = true });
            Insert("sname", new { sn_account = "C001", sn_name = "First", sn_cprfl = "P1", sn_currbal = 0m });
            // A single transaction with zero balance, dated before the period end; with
            // RemoveCompleted=true the successful run is expected to remove it.
            Insert("stran", new { st_account = "C001", st_trdate = new DateTime(2026, 10, 5), st_trref = "INV1", st_trtype = "I", st_trvalue = 100m, st_trbal = 0m, st_paid = "P", st_advance = "N" });
            string[] parameters = { "OPAInUse=false", "SystemDate=2026-11-30", "PeriodEndDate=2026-11-30", "PeriodNoOfDays=30", "ZeroiseTurnOver=false",
                "BlockSalesPostings=false", "RemoveCompleted=true", "RemoveLapsed=false" };

            using (var other = User("PC2"))
            {
                // The period end must lock sprfls, which this shared lock from another workstation
                // blocks.
                Assert.True(other.LockTables(TableLockingMode.Shared, CompanyTables.SalesProfile));

                var refused = Run(new SalesPeriodEndProcess(), "MN", parameters);

                Assert.False(refused.Success);
                Assert.Contains("Cannot lock table, sprfls.", refused.MessageText);
                // The refused run removed nothing: INV1 is still the only stran row.
                Assert.Equal("INV1", Rows("SELECT st_trref FROM stran"));

                other.UnlockTables(CompanyTables.SalesProfile);
                var result = Run(new SalesPeriodEndProcess(), "MN", parameters);

                Assert.True(result.Success, result.MessageText + Log);
                // An empty string from Rows means stran now has no rows.
                Assert.Equal("", Rows("SELECT st_trref FROM stran"));
            }
        }
    }
}
