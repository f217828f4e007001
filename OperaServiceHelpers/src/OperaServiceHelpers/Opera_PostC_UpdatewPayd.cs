/*
 * Sets Pensable and Holable to "N" on every payroll payment or deduction row whose trimmed Type is
 * "B", in each company listed in the comma-separated DatabaseKeys parameter, as a
 * PostCompanyUpdate step. Nothing is done when the Payroll ("MW") flag is absent from the
 * activation, and any exception turns the result into a failure.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace OperaServiceHelpers
{
    [Export(typeof(IServerHelper))]
    [ServerHelper(Name = "Opera.PostC_UpdatewPayd",
                  Description = "Updates records in wpayd table for the Payment type Benefit in Kind",
                  SequenceName = "PostCompanyUpdate",
                  SequenceOrder = 1000)]
    public class Opera_PostC_UpdatewPayd : IServerHelper
    {
        public MessageBase Execute(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            return ExecuteHelper(header, details, coreObjects);
        }

        public MessageBase ExecuteHelper(CommonRequestHeader header, MessageBase details, ICoreObjects coreObjects)
        {
            SimpleMessage result = new SimpleMessage { Success = true };

            // MW = Payroll Module
            var hasPayroll = coreObjects.Activation.GetFlags().ContainsKey("MW");
            var parameters = details as NamedStringsMessage;
            string companyCode = parameters.GetItem("DatabaseKeys");

            // Any exception stops the remaining codes. Changes already saved for earlier companies
            // remain, and the exception's details are not kept in the message.
            try
            {
                if (hasPayroll)
                {
                    // Each trimmed code gets its own context, which is disposed at the end of that
                    // iteration. Empty entries are dropped, so "A01,,B02" opens two databases.
                    foreach (var code in companyCode.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()))
                    using (CompanyDatabase companyDb = new CompanyDatabase(coreObjects))
                    {
                        string connStr = coreObjects.Databases.GetOperaCompanyConnectionString(code);
                        // A code whose database cannot be opened is skipped without affecting
                        // Success.
                        if (companyDb.OpenDatabaseWithConnectionString(connStr))
                        {
                            var payrollPaymentsDeductns = companyDb.PayrollPaymentsDeductns
                                .Where(x => x.Type.Trim() == "B")
                                .ToList();
                            // The lock, save and unlock only happen when at least one "B" row
                            // exists.
                            if (payrollPaymentsDeductns.Count > 0)
                            {
                                companyDb.LockTables(TableLockingMode.SHARED, CompanyTables.wPayD);
                                foreach (var row in payrollPaymentsDeductns)
                                {
                                    row.Pensable = "N";
                                    row.Holable = "N";
                                }
                                companyDb.SaveChanges();
                                companyDb.UnlockTables(CompanyTables.wPayD);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                result.MessageText = "Post-Update UpdateWpayd Failed";
                result.Success = false;
            }
            return result;
        }
    }
}
