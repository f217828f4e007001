/*
 * Ages out zero-balance sales transactions at period end, clears attachment data on them, and
 * moves saved debtor history into the database. DeletePDFFileWhereBalanceZero reads PDF paths from
 * transaction memos. TidySalesTransaction then runs one SQL batch that blanks those memos, so the
 * files must be removed before that batch runs. Both methods count a transaction's age against the
 * same retention rules, and both link accounts to profiles by the same composite key.
 * TidySalesTransactionsTransferTempsalesHistory bulk-inserts the history records inside one
 * transaction scope.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    /// <summary>
    /// SalesPeriodEndProcess.
    /// </summary>
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// DeletePDFFileWhereBalanceZero.
        /// </summary>
        protected virtual void DeletePDFFileWhereBalanceZero()
        {
            DateTime referenceDate = PeriodEndDate;

            // Profiles are loaded into memory because the join below uses C# key functions, which
            // cannot be translated to SQL.
            var zeroBalanceInvoiceListWithRetainZoom = (from p in TargetCompanyContext.SalesCustomerProfiles
                                                        select new
                                                        {
                                                            p.Code,
                                                            p.SalesAccountCode,
                                                            p.RetainZoom
                                                        }).ToList();

            // An account with no profile code gives eight spaces followed by its account code.
            // Otherwise it gives its profile code followed by eight spaces. This matches the
            // profile key Code + SalesAccountCode, the same rule as the SQL profile join in
            // TidySalesTransaction.
            Func<SalesAccount, string> primaryKeySelectorFunction = (n => string.IsNullOrEmpty(n.SalesProfileCode) ? new string(' ', 8) + n.SalesAccountCode : n.SalesProfileCode + new string(' ', 8));
            Func<dynamic, string> secondaryKeySelectFunction = (p => p.Code + p.SalesAccountCode);
            // Age is counted in whole calendar months and must be strictly greater than the
            // profile's RetainZoom, or the option value when that is 0. For example, a period end
            // in March 2024 and a date in November 2023 give (3-11)+1*12 = 4 months, which exceeds
            // a retention of 3. The memo must also end in ".PDF" in any case and be at most 259
            // characters after leading spaces are trimmed.
            var zeroBalanceInvoiceList = (from sn in (from s in TargetCompanyContext.SalesTransactions
                                                      join n in TargetCompanyContext.SalesAccounts on s.SalesAccountCode equals n.SalesAccountCode
                                                      select new { s, n }).AsEnumerable()
                                          join p in zeroBalanceInvoiceListWithRetainZoom on primaryKeySelectorFunction(sn.n) equals secondaryKeySelectFunction(p)
                                          select new { Stran = sn.s, Sprfls = sn.n, RetainAndZoom = p })
                                          .Where(x => x.Stran.Balance == 0
                                          && ((((referenceDate.Month - x.Stran.Date.Value.Month) + (referenceDate.Year - x.Stran.Date.Value.Year) * 12) > (x.RetainAndZoom.RetainZoom == 0 ? _salesOptions.RetainZoom : x.RetainAndZoom.RetainZoom))
                                           && x.Stran.Memo != null && x.Stran.Memo.TrimEnd().ToUpper().EndsWith(".PDF")
                                           && x.Stran.Memo.TrimStart().Length <= 259)).ToList();


            if (zeroBalanceInvoiceList.Count > 0)
            {
                foreach (var item in zeroBalanceInvoiceList)
                {
                    // The memo is trimmed on both ends here, while the filter above only trimmed
                    // each end separately.
                    RemoveFile(item.Stran.Memo.Trim());
                }
            }
        }


        /// <summary>
        /// TidySalesTransaction.
        /// </summary>
        protected virtual void TidySalesTransaction()
        {
            DateTime periodEndDate = PeriodEndDate;
            // The date becomes a quoted SQL literal that is embedded directly in every statement
            // of the batch.
            string PeriodEndDateFormatted = string.Format("'{0:yyyy-MM-dd}'", periodEndDate);
            string normalSearchJoin = "INNER JOIN [sname] ON [stran].[st_account] = [sname].[sn_account]";
            string profileJoin = @"
            INNER JOIN [sprfls] ON [sprfls].[sc_code] + [sprfls].[sc_account] =
            CASE 
                WHEN [sname].[sn_cprfl] = '' THEN SPACE(8) + [sname].[sn_account] 
             ELSE [sname].[sn_cprfl] + SPACE(8) 
            END";
            string query;

            // "Monthly" counts calendar months, as in DeletePDFFileWhereBalanceZero. Any other
            // setting divides elapsed days by @p0 using integer division, so 100 days with @p0 = 7
            // gives 14 periods.
            if (_salesOptions.Period == "Monthly")
            {
                query = @"
                (MONTH(" + PeriodEndDateFormatted + ") - MONTH([stran].[st_trdate]) +\r\n                ((YEAR(" + PeriodEndDateFormatted + ") - YEAR([stran].[st_trdate])) * 12)) > ";
            }
            else
            {
                query = @"
                (CAST((DATEDIFF(DAY, [stran].[st_trdate], " + PeriodEndDateFormatted + ") / @p0) AS SMALLINT)) > ";
            }

            var commandBuilder = new StringBuilder();

            // Zero-balance transactions older than the zoom retention lose their memo and attached
            // text and binary data but are kept.
            commandBuilder.AppendLine(
            $@"
            UPDATE [stran]
            SET [st_memo] = '', [st_txtrep] = '', [st_binrep] = 0
            FROM [stran] {normalSearchJoin} {profileJoin}
            WHERE [st_trbal] = 0
            AND ({query}
            CASE 
               WHEN [sprfls].[sc_retzoom] = 0 THEN {_salesOptions.RetainZoom}
               ELSE [sprfls].[sc_retzoom]
            END);");

            // Zero-balance transactions older than the retain-periods threshold are deleted
            // outright, with a profile value of 0 again falling back to the option.
            commandBuilder.AppendLine(
            $@"
            DELETE [stran]
            FROM [stran] {normalSearchJoin} {profileJoin}
            WHERE [st_trbal] = 0
            AND ({query}
            CASE 
               WHEN [sprfls].[sc_retain] = 0 THEN {_salesOptions.RetainPeriods}
               ELSE [sprfls].[sc_retain]
            END);");

            // The steps below depend on their order. These two updates only touch rows whose
            // st_advance is already 'N' before the reset further down.
            commandBuilder.AppendLine(
            @"
            UPDATE [stran]
            SET [st_crdate] = NULL, [st_payday] = NULL
            FROM [stran] " + normalSearchJoin + @"
            WHERE [st_advance] = 'N';");

            commandBuilder.AppendLine(
            @"
            UPDATE [stran]
            SET [st_pedate] = " + PeriodEndDateFormatted + @"
            FROM [stran] " + normalSearchJoin + @"
            WHERE [st_advance] = 'N' AND [st_pedate] IS NULL;");

            // This runs before the reset below because it tests st_advance <> 'N'. It covers types
            // I, C, R and D with paid flag A or P, and 'Write Off' adjustments.
            commandBuilder.AppendLine(
            @"
            UPDATE [stran]
            SET [st_payday] = NULL
            FROM [stran] " + normalSearchJoin + @"
            WHERE ([st_advance] <> 'N' AND CHARINDEX([st_trtype], 'ICRD') > 0 AND CHARINDEX([st_paid], 'AP') > 0)
            OR ([st_trtype] = 'A' AND [st_paid] = 'A' AND LTRIM(RTRIM([st_custref])) = 'Write Off');");

            // Every transaction with a matching account is marked non-advance, so rows changed
            // here only get st_pedate filled on a later run.
            commandBuilder.AppendLine(
            @"
            UPDATE [stran]
            SET [st_advance] = 'N', [st_advallc] = 0, [st_fadval] = 0
            FROM [stran] " + normalSearchJoin + @";");

            // This final step removes rows with state 2 and rows whose account no longer exists in
            // sname.
            commandBuilder.AppendLine(
            @"
            DELETE FROM [stran]
            WHERE [state] = 2
            OR NOT EXISTS (
            SELECT [sn_account] FROM [sname]
            WHERE [sname].[sn_account] = [stran].[st_account]
            );");

            // The batch runs as one command. SalesOptionPeriod binds to @p0, which only the
            // non-monthly age expression uses.
            TargetCompanyContext.Database.ExecuteSqlCommand(commandBuilder.ToString(), SalesOptionPeriod);
        }


        /// <summary>
        /// TidySalesTransactionsTransferTempsalesHistory.
        /// </summary>
        protected virtual void TidySalesTransactionsTransferTempsalesHistory()
        {
            string taskDescription = SalesLedgerPeriodEndTaskNames.TidySalesTransactionsStep3;
            LogDebug("Starting " + taskDescription + ".");

            // If an exception occurs, Complete is skipped and the scope is disposed without
            // committing.
            using (TransactionScope ts = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                if (_tempSalesHistoryList.Count > 0)
                {
                    string tableName = SalesDebtorsHistory.GetDatabaseTableName();
                    // Ids are reserved for one record per temporary history item plus one for the
                    // company record. The returned value is used as the first id and incremented,
                    // so three items get i, i+1 and i+2, and the company record gets i+3.
                    int i = TargetCompanyContext.GetNewRecordIdBatch(tableName, _tempSalesHistoryList.Count + 1);
                    foreach (SalesDebtorsHistory item in _tempSalesHistoryList)
                    {
                        AddSalesDebtorsHistoryRecord(item, i++);
                    }
                    AddSalesDebtorsHistoryRecord(_tempCompanyHistoryList, i);
                    ProcessProgressMessage.Bar1Current++;
                    BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                    try
                    {
                        // keepIdentity keeps the ids reserved above instead of letting the table
                        // assign new ones.
                        BulkUpdateUtil.BulkInsert(
                            _bulkSalesDebtHistoryList,
                            TargetCompanyContext.Database.Connection as SqlConnection,
                            tableName,
                            keepIdentity: true,
                            bulkCopyTimeout: 180,
                            batchSize: 10000
                        );

                        _resultBuilderList.AppendLine($"{taskDescription} (Inserted {_bulkSalesDebtHistoryList.Count})");
                    }
                    catch (Exception ex)
                    {
                        // The original exception, including its stack trace, is embedded in the
                        // message of the new exception.
                        throw new Exception($"BulkUpdateUtil.BulkInsert SalesDebtHistory failed in a TidySalesTransactionsTransferTempsalesHistory() : {ex}");
                    }
                }
                else
                {
                    // When there is nothing to insert, the progress bar still advances so that
                    // step counts stay aligned.
                    ProcessProgressMessage.MessageText2 = taskDescription;
                    ProcessProgressMessage.Bar1Current++;
                    ProcessProgressMessage.Bar2Current = 0;
                    ProcessProgressMessage.Bar2Max = 0;
                    DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
                }
                ts.Complete();
            }

            LogDebug("Finished " + taskDescription + ".");
        }
    }
}
