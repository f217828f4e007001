using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    public partial class CompanyDatabase : Core.CoreContext
    {
        /// <summary>
        /// Sets the relationships of the entity properties. This method is only called from the OnModelCreating override.
        /// </summary>
        private void SetAllRelationships(DbModelBuilder modelBuilder)
        {
        }
    }
}
