/*
 * Extends the partial CompanyDatabase context with five settable properties, one per ledger area,
 * each holding a reference to another CompanyDatabase instance. The properties carry no logic, so
 * whatever assigns them decides which context each one points to.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Context
{
    /// <summary>
    /// This is the context that represents the company's all defined tables
    /// </summary>
    public partial class CompanyDatabase : CoreContext
    {       
        /// <summary>
        /// Like the four properties below, this starts as null until something assigns it, so code
        /// reading it must handle an unset link.
        /// </summary>
        public CompanyDatabase SalesToNominalCompany
        {
            get;
            set;
        }
        public CompanyDatabase PurchaseToNominalCompany
        {
            get;
            set;
        }
        public CompanyDatabase PayrollToNominalCompany
        {
            get;
            set;
        }
        public CompanyDatabase StockToNominalCompany
        {
            get;
            set;
        }
        public CompanyDatabase FixedAssetsToNominalCompany
        {
            get;
            set;
        }       
    }
}
