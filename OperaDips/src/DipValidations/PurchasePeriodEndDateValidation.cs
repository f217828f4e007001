/*
 * Validates a proposed purchase ledger period end date against the system date and the last
 * recorded period end. The checks run in order, and the first failure returns. The period end may
 * not be later than the system date. Then the history row with Age 1 and the account value from
 * DipUtil.GetSpaces(8) supplies the last period end, and the system date and the new period end
 * must both be strictly later than it. If no such row exists, or its date is null, the result is a
 * success.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class PurchasePeriodEndDateValidation
    {
        public ValidationResultModel ValidatePurchasePeriodEndDate(CompanyDatabase companyContext, DateTime systemDate, DateTime periodEndDate)
        {
            if (companyContext == null)
            {
                throw new Exception("The companyContext must be set.");
            }
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = string.Empty;
            validationResult.ValidationResult = true;

            // Equal dates pass this check. For example, a period end of 31/03 with a system date
            // of 31/03 goes on to the history checks.
            if (periodEndDate > systemDate)
            {
                validationResult.ValidationMessage = string.Format("Period End Date cannot be greater than System Date ({0}).",systemDate.ToShortDateString());
                validationResult.ValidationResult = false;
                return validationResult;
            }

            var account = DipUtil.GetSpaces(8);
            // The row is read with AsNoTracking, so the context does not track it. Only its date
            // is used.
            var invoice = companyContext.PurchaseCreditorsHistories
                .AsNoTracking()
                .Where(x => x.Age == 1 && x.PurchaseAccountCode == account)
                .FirstOrDefault();
            if (invoice != null)
            {
                if (invoice.PeriodEndDate != null)
                {
                    // Strictly later is required. If the last period end is 28/02, a system date
                    // of 28/02 fails and 01/03 passes.
                    if (systemDate <= invoice.PeriodEndDate.Value)
                    {
                        validationResult.ValidationMessage = string.Format("System Date must be greater than the last Period End Date ({0}).", invoice.PeriodEndDate.Value.ToString("dd/MM/yyyy"));
                        validationResult.ValidationResult = false;
                        return validationResult;
                    }

                    // Applies the same strict rule to the new period end. A last period end of
                    // 28/02 rejects a new period end of 28/02 or earlier.
                    if (periodEndDate <= invoice.PeriodEndDate.Value)
                    {
                        validationResult.ValidationMessage = string.Format("Period End Date must be greater than the last Period End Date ({0}).", invoice.PeriodEndDate.Value.ToString("dd/MM/yyyy"));
                        validationResult.ValidationResult = false;
                        return validationResult;
                    }
                }
            }
            return validationResult;
        }
    }
}
