/*
 * Checks that the debtor and creditor suspense account codes in the nominal options each name a
 * nominal account whose type and subtype exist in the company database. One overload takes the
 * options and the account list from the caller. The other reads both from CompanyContext itself,
 * which must be set before either overload is called. Both start from a failing result that
 * carries the error message and return it at the first failed check. Only an account pair that
 * passes every check gives true with an empty message.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;

namespace Pegasus.Opera3SE.OperaDips.DipValidations
{
    public class SuspenseAccountValidation
    {
        /// <summary>
        /// Entity Framework context used for the type and subtype lookups. Both methods throw a
        /// plain Exception if it is null.
        /// </summary>
        public Data.OperaORM.Company.Context.CompanyDatabase CompanyContext { get; set; }

        /// <summary>
        /// nominalParm must not be null. Codes are matched by exact string equality, and if the
        /// list holds duplicate codes the first match is used. Unlike the parameterless overload,
        /// types and subtypes here are accepted whatever their RecordStatus, and the supplied list
        /// is not filtered by status.
        /// </summary>
        public ValidationResultModel ValidateSuspenseAccounts(NominalOptionsModel nominalParm, List<NominalAccountModel> lstNominalAccountModel)
        {
            if (CompanyContext == null)
            {
                throw new Exception("Company Context must be set.");
            }
            var result = new ValidationResultModel();
            // Preset failure: every early return below hands back this message with
            // ValidationResult false.
            result.ValidationMessage = "One or both of the Suspense Accounts are INVALID.Please check and Retry.";
            result.ValidationResult = false;

            if (string.IsNullOrEmpty(nominalParm.DebtorSuspenceAccountCode))
            {
                return result;
            }

            if (string.IsNullOrEmpty(nominalParm.CreditorSuspenceAccountCode))
            {
                return result;
            }

            var creditorNominalAccountModel = lstNominalAccountModel.Where(a => a.AccountCode == nominalParm.CreditorSuspenceAccountCode).FirstOrDefault();
            if (creditorNominalAccountModel == null)
            {
                return result;
            }

            var debitorNominalAccountModel = lstNominalAccountModel.Where(a => a.AccountCode == nominalParm.DebtorSuspenceAccountCode).FirstOrDefault();
            if (debitorNominalAccountModel == null)
            {
                return result;
            }

            if (!CompanyContext.NominalTypes.Any(t => t.TypeCode == creditorNominalAccountModel.TypeCode))
            {
                return result;
            }

            // A subtype is only valid under its own type, so the pair of type and subtype codes
            // must match a single row. The same subtype code existing under a different type does
            // not count.
            if (!CompanyContext.NominalSubTypes.Any(t => t.TypeCode == creditorNominalAccountModel.TypeCode && t.SubtypeCode == creditorNominalAccountModel.SubTypeCode))
            {
                return result;
            }

            if (!CompanyContext.NominalTypes.Any(t => t.TypeCode == debitorNominalAccountModel.TypeCode))
            {
                return result;
            }

            if (!CompanyContext.NominalSubTypes.Any(t => t.TypeCode == debitorNominalAccountModel.TypeCode && t.SubtypeCode == debitorNominalAccountModel.SubTypeCode))
            {
                return result;
            }

            result.ValidationMessage = string.Empty;
            result.ValidationResult = true;
            return result;
        }

        public ValidationResultModel ValidateSuspenseAccounts()
        {
            if (CompanyContext == null)
            {
                throw new Exception("Company Context must be set.");
            }
            var result = new ValidationResultModel();
            result.ValidationMessage = "One or both of the Suspense Accounts are INVALID.Please check and Retry.";
            result.ValidationResult = false;

            // Takes the first options row the query returns. If the table is empty, nominalOptions
            // is null and the preset failure is returned.
            var nominalOptions = CompanyContext.NominalOptions.Select(n => new NominalOptionsModel
            {
                CreditorSuspenceAccountCode = n.CreditorsSuspAccountCode,
                DebtorSuspenceAccountCode = n.DebtorsSuspAccountCode
            }).FirstOrDefault();
            if (nominalOptions != null)
            {
                // Only accounts with RecordStatus 1 are loaded. They are read without change
                // tracking and materialised, so the code lookups below run in memory. If none
                // qualify, the failure result is returned.
                var nominalAccounts = CompanyContext.NominalAccounts.AsNoTracking().Where(a => a.RecordStatus == 1).Select(n => new NominalAccountModel {
                    AccountCode = n.NominalAccountCode,
                    CostCentreCode = n.CostCentreCode,
                    ReDistributeAccount = n.DistributionAccount,
                    SubTypeCode = n.SubtypeCode,
                    SummaryTransfer = n.SummaryTransfer,
                    TypeCode = n.TypeCode,
                    ForeignCurrencyCode = n.CurrencyCode
                })
                    .ToList();

                if (nominalAccounts.Count > 0)
                {
                    if (string.IsNullOrEmpty(nominalOptions.DebtorSuspenceAccountCode))
                    {
                        return result;
                    }

                    if (string.IsNullOrEmpty(nominalOptions.CreditorSuspenceAccountCode))
                    {
                        return result;
                    }

                    var creditorNominalAccountModel = nominalAccounts.Where(a => a.AccountCode == nominalOptions.CreditorSuspenceAccountCode).FirstOrDefault();
                    if (creditorNominalAccountModel == null)
                    {
                        return result;
                    }

                    var debitorNominalAccountModel = nominalAccounts.Where(a => a.AccountCode == nominalOptions.DebtorSuspenceAccountCode).FirstOrDefault();
                    if (debitorNominalAccountModel == null)
                    {
                        return result;
                    }

                    // Here types and subtypes must also have RecordStatus 1, a stricter rule than
                    // in the overload that takes its inputs from the caller.
                    if (!CompanyContext.NominalTypes.Any(t => t.TypeCode == creditorNominalAccountModel.TypeCode && t.RecordStatus == 1))
                    {
                        return result;
                    }

                    if (!CompanyContext.NominalSubTypes.Any(t => t.TypeCode == creditorNominalAccountModel.TypeCode && t.SubtypeCode == creditorNominalAccountModel.SubTypeCode && t.RecordStatus == 1))
                    {
                        return result;
                    }

                    if (!CompanyContext.NominalTypes.Any(t => t.TypeCode == debitorNominalAccountModel.TypeCode && t.RecordStatus == 1))
                    {
                        return result;
                    }

                    if (!CompanyContext.NominalSubTypes.Any(t => t.TypeCode == debitorNominalAccountModel.TypeCode && t.SubtypeCode == debitorNominalAccountModel.SubTypeCode && t.RecordStatus == 1))
                    {
                        return result;
                    }

                    result.ValidationMessage = string.Empty;
                    result.ValidationResult = true;
                }
            }

            return result;
        }

    }
}
