/*
 * Reports whether the SystemIdTables set in CompanyContext holds any row. CompanyContext must be
 * set before the call.
 */
using System;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class SystemIdTableHasAtLeastOneRecordValidation
    {
        public Data.OperaORM.Company.Context.CompanyDatabase CompanyContext { get; set; }
        
        public ValidationResultModel ValidateSystemIdTable() {
            if (CompanyContext == null)
            {
                throw new Exception("Company Context must be set.");
            }
            var result = new ValidationResultModel();
            result.ValidationMessage = "";
            result.ValidationResult = true;

            // On an empty table only the flag turns false; the message stays empty.
            if (!CompanyContext.SystemIdTables.Any())
            {
                result.ValidationResult = false;
            }

            return result;
        }
    }
}
