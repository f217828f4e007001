/*
 * Checks that BulkUpdateUtil.DeleteRecords throws when the database fails its query, by first
 * dropping company A's nvat table.
 */
using System;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Xunit;

namespace OperaDips.Tests
{
    /// <summary>
    /// BulkUpdateUtil's deletes on company A.
    /// </summary>
    [Collection("Activations")]
    public class BulkUpdateUtilTests : ProcessTests
    {
        public BulkUpdateUtilTests(OperaCompany opera) : base(opera)
        {
        }

        [Fact]
        public void DeleteRecords_TheDatabaseFailsTheQuery_Throws()
        {
            // Safe to drop because each test's constructor restores a fresh copy of the company
            // database.
            Company("DROP TABLE nvat");
            var header = Header("Test");
            using (var company = DipUtil.GetCompanyContext(Core, 0, "A", header.UserSessionId, header.CorrelationId, "Test"))
            {
                var bulkUpdate = new BulkUpdateUtil { CoreObjects = Core };

                // ThrowsAny accepts any exception type, including derived ones.
                Assert.ThrowsAny<Exception>(() => bulkUpdate.DeleteRecords<NominalVatTransfer>(company, v => v.RecordStatus == 2, v => v.RecordId, "Removing VAT", false));
            }
        }
    }
}
