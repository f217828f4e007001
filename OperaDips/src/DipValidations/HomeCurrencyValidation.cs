/*
 * Checks that a company has a home currency recorded in its MultiCurrency field. It can use a
 * company control record the caller already holds, or look one up by company id in the system
 * database. Both overloads start from success with an empty message. They switch to failure with a
 * message naming the company when the field is null, empty or whitespace. Only the overload that
 * takes an id needs SystemContext to be set.
 */
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using Pegasus.Opera3SE.OperaDips.DipExtensions;
using System;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class HomeCurrencyValidation
    {
        public SystemDatabase SystemContext { get; set; }

        /// <summary>
        /// Works only on the supplied record and never reads SystemContext.
        /// </summary>
        public ValidationResultModel ValidateHomeCurrency(SystemCompanyControl seqCo)
        {
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = string.Empty;
            validationResult.ValidationResult = true;

            if (seqCo.MultiCurrency.IsNullOrEmptyOrWhiteSpace())
            {
                validationResult.ValidationMessage = string.Format("Home currency not set for {0}.", seqCo.CompanyName);
                validationResult.ValidationResult = false;
            }

            return validationResult;
        }

        public ValidationResultModel ValidateHomeCurrency(string lookupCompanyId)
        {
            if (SystemContext == null)
            {
                throw new Exception("Sytem Context must be set.");
            }
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = string.Empty;
            validationResult.ValidationResult = true;

            // Only the stored id is trimmed, so a stored "ABC  " matches "ABC", while a caller
            // passing "ABC " finds nothing. The first match is used.
            var seqCo = SystemContext.SystemCompanyControls.Where(s => s.CompanyId.Trim() == lookupCompanyId).FirstOrDefault();
            // An unknown company id is reported as a failed result that names the table; it is not
            // thrown.
            if (seqCo == null)
            {
                validationResult.ValidationMessage = string.Format("Home currency not set for {0}. Company does not exists in {1}.",
                    lookupCompanyId, SystemCompanyControl.GetDatabaseTableName());
                validationResult.ValidationResult = false;
            }
            else if (seqCo.MultiCurrency.IsNullOrEmptyOrWhiteSpace())
            {
                validationResult.ValidationMessage = string.Format("Home currency not set for {0}.", seqCo.CompanyName);
                validationResult.ValidationResult = false;
            }
            return validationResult;
        }
    }
}
