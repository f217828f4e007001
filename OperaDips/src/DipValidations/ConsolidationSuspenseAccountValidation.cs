/*
 * Checks that the consolidation suspense account code set in the nominal options names an account
 * in the supplied nominal list that has a blank cost centre. Both properties must be set before
 * the call, or it throws. The result starts as a failure carrying the termination message, and it
 * becomes a success only when a matching account is found.
 */
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class ConsolidationSuspenseAccountValidation
    {
        public NominalOptionsModel NominalOptions { get; set; }
        public List<NominalAccountModel> ListNominalAccountModel { get; set; }

        public ValidationResultModel ValidateConsolidationSuspenseAccount()
        {
            if (NominalOptions == null)
            {
                throw new Exception("Nominal Options must be set.");
            }

            if (ListNominalAccountModel == null || ListNominalAccountModel.Count < 1)
            {
                throw new Exception("Nominal Account List must be set.");
            }

            // Failure is the default, so an empty option code or an account that does not match
            // both return the termination message.
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = "Invalid Consolidation Suspense Account ***CONSOLIDATION TERMINATED * **.";
            validationResult.ValidationResult = false;

            if (!string.IsNullOrEmpty(NominalOptions.ConsolidationSuspenseAccountCode))
            {
                // A match needs the exact account code and a cost centre that is empty after
                // trimming. For example, code "1000" with cost centre "   " passes, but with "A1"
                // it fails.
                if (ListNominalAccountModel.Any(a => a.AccountCode == NominalOptions.ConsolidationSuspenseAccountCode && a.CostCentreCode.Trim() == string.Empty))
                {
                    validationResult.ValidationMessage = string.Empty;
                    validationResult.ValidationResult = true;
                }
            }

            return validationResult;
        }
    }
}
