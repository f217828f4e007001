/*
 * Checks that the nominal options name stock and landed cost suspense profit and loss accounts
 * that exist in the supplied account list. Each method starts from a failure result with its own
 * message. It returns success only when its option code is non-empty and the list holds an account
 * with exactly that code. Only ValidateStockSuspenseAccount checks that both properties are set.
 * ValidateStockLandedCostsSuspenseAccount reads them directly, so it relies on them being set
 * already.
 */
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class StockSuspenseAccountsValidation
    {
        public NominalOptionsModel NominalOptions { get; set; }

        public List<NominalAccountModel> ListNominalAccountModel { get; set; }

        public ValidationResultModel ValidateStockSuspenseAccount()
        {
            // The failure result is built first, so each early return below carries the set-up
            // message.
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = "Control accounts for Stock have not been set up. Please correct this via Nominal Set Options.";
            validationResult.ValidationResult = false;

            if (NominalOptions == null)
            {
                throw new Exception("Nominal Options must be set.");
            }

            if (ListNominalAccountModel == null || ListNominalAccountModel.Count < 1)
            {
                throw new Exception("Nominal Account List must be set.");
            }

            if (string.IsNullOrEmpty(NominalOptions.StockSuspenseProfitLossAccountCode))
            {
                return validationResult;
            }

            // Only the account code is compared; unlike the consolidation check, the cost centre
            // does not matter. Any account with code "4000" passes when the option is "4000".
            var nominalAccountModel = ListNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenseProfitLossAccountCode).FirstOrDefault();
            if (nominalAccountModel == null)
            {
                return validationResult;
            }

            validationResult.ValidationMessage = string.Empty;
            validationResult.ValidationResult = true;
            return validationResult;

        }

        public ValidationResultModel ValidateStockLandedCostsSuspenseAccount()
        {
            // There is no null or empty check on NominalOptions or ListNominalAccountModel before
            // they are used below.
            var validationResult = new ValidationResultModel();
            validationResult.ValidationMessage = "Control accounts for Landed Costs have not been set up. Please correct this via Nominal Set Options.";
            validationResult.ValidationResult = false;

            if (string.IsNullOrEmpty(NominalOptions.StockSuspenceLandedCostProfitLossAccountCode))
            {
                return validationResult;
            }

            // Succeeds when any account in the list has exactly the configured landed cost code.
            var nominalAccountModel = ListNominalAccountModel.Where(a => a.AccountCode == NominalOptions.StockSuspenceLandedCostProfitLossAccountCode).FirstOrDefault();
            if (nominalAccountModel == null)
            {
                return validationResult;
            }

            validationResult.ValidationMessage = string.Empty;
            validationResult.ValidationResult = true;
            return validationResult;

        }
    }
}
