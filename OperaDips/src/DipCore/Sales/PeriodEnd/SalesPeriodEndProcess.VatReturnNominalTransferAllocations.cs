/*
 * Runs the VAT return, nominal transfer and sales allocation tidy-up steps of the sales ledger
 * period end against TargetCompanyContext. Each step logs its start and finish, advances
 * Bar1Current on the shared ProcessProgressMessage, gives that message to BulkUpdateUtil, and
 * usually appends a count line to _resultBuilderList. The VAT insert step copies untransferred
 * sales analysis rows through CopySanalToZvtran into the shared _bulkZVtranList, marks each source
 * row as transferred, then bulk inserts the list. The later steps delete rows or reset flags by
 * simple conditions. Some steps depend on each other's order, because one step's update changes
 * which rows another step's condition matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using EntityFramework.Extensions;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd.Models;
using System.Data.Entity;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Sales.PeriodEnd
{
    public partial class SalesPeriodEndProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Handles only SalesAnalysis rows whose TransferredToVat is false. Each row gets a new VAT
        /// transaction record in _bulkZVtranList and is flagged as transferred. The flag updates
        /// and the bulk insert happen inside one scope, which is completed only if no exception
        /// escapes first.
        /// </summary>
        protected virtual void TransferVATReturnInsertVat()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TransferVatReturnStep1;
            LogDebug("Starting " + stepName + ".");

            // Work in this scope is committed only when Complete is reached, so any throw below
            // leaves it uncompleted. The 1000-minute timeout covers the per-row updates, which can
            // take a long time on large tables.
            using (var transaction = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                List<SalesAnalysis> sanalSource = TargetCompanyContext.SalesAnalysisSet.Where(x => x.TransferredToVat == false)
                                                                       .ToList();

                ProcessProgressMessage.MessageText2 = stepName;
                ProcessProgressMessage.Bar2Current = 0;
                // Bar2 runs from 0 to the number of rows read. When nothing is found, Bar2Max is
                // 0, but the update is still sent.
                ProcessProgressMessage.Bar2Max = sanalSource.Count;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

                if (sanalSource != null && sanalSource.Count > 0)
                {
                    string databaseTable = SystemVatTransaction.GetDatabaseTableName();
                    // Reserves one block of record ids for the whole batch. Each row then takes
                    // the next id in order: a batch of 3 starting at 500 gets 500, 501 and 502.
                    int nextFreeIdRangeStart = TargetCompanyContext.GetNewRecordIdBatch(databaseTable, sanalSource.Count);

                    foreach (SalesAnalysis sanal in sanalSource)
                    {
                        // The post-increment passes the current id and then advances it, so ids
                        // are assigned in the same order as sanalSource.
                        CopySanalToZvtran(sanal, nextFreeIdRangeStart++);

                        //Update 
                        TargetCompanyContext.SalesAnalysisSet.Where(pa => pa.RecordId == sanal.RecordId)
                            .Update(pa => new SalesAnalysis
                            {
                                TransferredToVat = true,
                                RecordLastModifiedDate = DateTime.Now
                            });
                    }

                    BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                    try
                    {
                        // Sends every record built by CopySanalToZvtran in one bulk insert on the
                        // context's own connection into the table named above.
                        BulkUpdateUtil.BulkInsert(_bulkZVtranList, TargetCompanyContext.Database.Connection as System.Data.SqlClient.SqlConnection, databaseTable, true, 180, 10000);
                        _resultBuilderList.AppendLine(stepName + " (Inserted " + _bulkZVtranList.Count + ")");

                        // _bulkZVtranList is a shared field. Clearing it after a successful insert
                        // stops these records being inserted again on a later call.
                        _bulkZVtranList.Clear();
                        sanalSource.Clear();
                        sanalSource = null;
                    }
                    catch (Exception ex)
                    {
                        // The exception escapes before transaction.Complete(), so the scope is
                        // disposed without being completed.
                        throw new Exception("BulkInsert _bulkZVtranList failed in a TransferVATReturnInsertVat() : " + ex);
                    }
                }
                else 
                {
                    LogTrace("No records found in sanal.");
                }

                // Also reached when no rows were found, so an empty run still completes its scope.
                transaction.Complete();
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Deletes every SalesAnalysis row whose Advanced is "N". If
        /// TransferVATReturnUpdateSalesAnalysis ran first, rows that were "Y" would already be "N"
        /// and would be deleted here too.
        /// </summary>
        protected virtual void TransferVATReturnDeleteSalesAnalysis()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TransferVatReturnStep2;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.DeleteRecords<SalesAnalysis>(TargetCompanyContext, t => t.Advanced == "N", x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Deleted " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception("Deleting SalesAnalysis failed in a TransferVATReturnDeleteSalesAnalysis() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Turns Advanced "Y" rows into "N". They survive this period end's delete and become
        /// ordinary rows for the next period end.
        /// </summary>
        protected virtual void TransferVATReturnUpdateSalesAnalysis()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TransferVatReturnStep3;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.UpdateRecords<SalesAnalysis>(TargetCompanyContext, t => t.Advanced == "Y", t => new SalesAnalysis { Advanced = "N", RecordLastModifiedDate = DateTime.Now }, x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Updated " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception(" BulkUpdateUtil.UpdateRecords SalesAnalysis failed in a TransferVATReturnUpdateSalesAnalysis() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Deletes nominal transfer rows marked "Y". Rows with any other Transferred value are
        /// kept.
        /// </summary>
        protected virtual void TidyNominalTransferDeleteSnoml()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidyNominalTransferStep1;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.DeleteRecords<SalesNominalTransfer>(TargetCompanyContext, t => t.Transferred == "Y", x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Deleted " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception(" BulkUpdateUtil.DeleteRecords SalesNominalTransfer failed in a TidyNominalTransferDeleteSnoml() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Resets Transferred from "A" to an empty string. Rows marked "Y" are not affected, and
        /// neither are rows already deleted by the step before.
        /// </summary>
        protected virtual void TidyNominalTransferUpdateSnoml()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidyNominalTransferStep2;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.UpdateRecords<SalesNominalTransfer>(TargetCompanyContext, t => t.Transferred == "A", t => new SalesNominalTransfer { Transferred = string.Empty, RecordLastModifiedDate = DateTime.Now }, x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Updated " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception(" BulkUpdateUtil.UpdateRecords SalesNominalTransfer failed in a TidyNominalTransferUpdateSnoml() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Applies the same "A" to empty reset to cashbook nominal transfers, but only to rows
        /// whose Source is "S". No count is returned, so no result line is written for this step.
        /// </summary>
        protected virtual void TidyNominalTransferUpdateCashbook()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidyNominalTransferStep3;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                TargetCompanyContext.CashbookNominalTransfers.Where(anoml => anoml.Transferred == "A" && anoml.Source == "S")
                                                             .Update(anoml => new CashbookNominalTransfer
                                                                    {
                                                                        Transferred = string.Empty,
                                                                        RecordLastModifiedDate = DateTime.Now
                                                                    });
            }
            catch (Exception ex)
            {
                throw new Exception(" Updating CashbookNominalTransfers failed in a TidyNominalTransferUpdateCashbook() : " + ex);
            }
            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Changes data only when both OpaInUse and BlockSalesPostings are true. In every other
        /// case it only completes an empty scope and sends progress.
        /// </summary>
        protected virtual void TidyNominalTransferBlockNominalPosting()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidyNominalTransferStep4;
            LogDebug("Starting " + stepName + ".");

            using (var transaction = CreateTransactionScope(TimeSpan.FromMinutes(1000)))
            {
                if (OpaInUse && BlockSalesPostings)
                {
                    string databaseTableNominalCalDetail = NominalCalendarDetail.GetDatabaseTableName();

                    // Reads only the first NominalOptions row for the current period number and
                    // year. It is not tracked, because it is never saved.
                    var nominalOptions = TargetCompanyContext.NominalOptions.AsNoTracking().FirstOrDefault();
                    if (null != nominalOptions)
                    {
                        var periodNumber = nominalOptions.PeriodNumber;
                        var periodYear = nominalOptions.Year;
                        // The calendar row is loaded with tracking. Because of the filter, the row
                        // returned already has SalesLedgerPeriodStatus 0.
                        var nominalCalendarDetail = TargetCompanyContext.NominalCalendarDetails
                                               .FirstOrDefault(n => n.PeriodNumber == periodNumber
                                                               && n.Year == periodYear
                                                               &&  n.SalesLedgerPeriodStatus == 0m);

                        if (null != nominalCalendarDetail)
                        {
                            if (nominalCalendarDetail.SalesLedgerPeriodStatus == 0 || nominalCalendarDetail.SalesLedgerPeriodStatus == 2)
                            {
                                // Sets the sales ledger status for the current period to 1.
                                // DipUtil.SaveChanges then writes this tracked change inside the
                                // scope. For example, period 6 of the current year with status 0
                                // ends up at status 1.
                                nominalCalendarDetail.SalesLedgerPeriodStatus = 1;

                                DipUtil.SaveChanges(TargetCompanyContext);
                            }
                        }
                    }
                }
                transaction.Complete();
            }

            // Progress is sent after the scope is disposed. Bar2 is reset to 0 of 0, because this
            // step has no per-row progress.
            ProcessProgressMessage.MessageText2 = stepName;
            ProcessProgressMessage.Bar1Current++;
            ProcessProgressMessage.Bar2Current = 0;
            ProcessProgressMessage.Bar2Max = 0;
            DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);

            LogDebug("Finished " + stepName);
        }
        
        /// <summary>
        /// Deletes allocations with RecordStatus 2 whatever their age. Every other allocation is
        /// deleted only when IsRecordAgeOlderThanRetentionDate finds its PaidDate older than the
        /// sales retention period for its account, measured from PeriodEndDate.
        /// </summary>
        protected virtual void TidySalesAllocationsDeleteSalesAllocation()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidySalesAllocationsStep1;
            LogDebug("Starting " + stepName + ".");

            int recordDeleted = 0;
            var salesAllocationSource = new List<TidySalesAllocationModel>();
            var recordIdsToBeDeleted = new List<int>();

            // Projects only the fields needed for the decision, ordered by RecordId. Because of
            // this, the id list passed to DeleteRecords comes out in ascending order.
            salesAllocationSource = TargetCompanyContext.SalesAllocations.Select(s => new TidySalesAllocationModel
                {
                    Account = s.SalesAccountCode,
                    AdvancedIndicator = s.AdvancedIndicator,
                    PaidDate = s.PaidDate,
                    RecordId = s.RecordId,
                    RecordStatus = s.RecordStatus
                }).OrderBy(s => s.RecordId).ToList();
            
            if (salesAllocationSource != null && salesAllocationSource.Count > 0)
            {
                foreach (var item in salesAllocationSource)
                {
                    if (item.RecordStatus == 2)
                    {
                        recordIdsToBeDeleted.Add(item.RecordId);
                        // continue skips the retention check, so a RecordStatus 2 row is added to
                        // the list only once.
                        continue;
                    }

                    var deleted = IsRecordAgeOlderThanRetentionDate(item.PaidDate, PeriodEndDate, item.Account, RecordRetentionType.Sales);
                    if (deleted)
                    {
                        recordIdsToBeDeleted.Add(item.RecordId);
                    }
                }
            }
            else
            {
                LogTrace("No records found in salloc.");
            }            

            // Bar1Current is advanced in both branches, so the overall bar moves one step whether
            // or not anything is deleted.
            if (recordIdsToBeDeleted.Count > 0)
            {
                ProcessProgressMessage.Bar1Current++;
                BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
                try
                {
                    recordDeleted = BulkUpdateUtil.DeleteRecords<SalesAllocation>(TargetCompanyContext, recordIdsToBeDeleted, stepName, true);
                }
                catch (Exception ex)
                {
                    throw new Exception(" BulkUpdateUtil.DeleteRecords SalesAllocation failed in a TidySalesAllocationsDeleteSalesAllocation() : " + ex);
                }
            }
            else
            {
                LogTrace("No records to delete.");
                // With nothing to delete, BulkUpdateUtil is never called, so the progress update
                // is sent here.
                ProcessProgressMessage.MessageText2 = stepName;
                ProcessProgressMessage.Bar1Current++;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProcessProgressMessage, false);
            }

            // Reports 0 when nothing was selected, because recordDeleted keeps its initial value.
            _resultBuilderList.AppendLine(stepName + " (Deleted " + recordDeleted + ")");

            salesAllocationSource.Clear();
            recordIdsToBeDeleted.Clear();

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Marks every allocation with AdvancedIndicator false as belonging to a previous period.
        /// It must run before the NonAdvanced step. Otherwise rows that were advanced would already
        /// have AdvancedIndicator false and would be marked as well.
        /// </summary>
        protected virtual void TidySalesAllocationsUpdateSalesAllocationAdvanced()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidySalesAllocationsStep2;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.UpdateRecords<SalesAllocation>(TargetCompanyContext, t => t.AdvancedIndicator == false, t => new SalesAllocation { PreviousPeriodIndicator = true, RecordLastModifiedDate = DateTime.Now }, x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Updated " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception(" BulkUpdateUtil.UpdateRecords SalesAllocation failed in a TidySalesAllocationsUpdateSalesAllocationAdvanced() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

        /// <summary>
        /// Clears AdvancedIndicator on advanced allocations. They then count as ordinary
        /// allocations, and the next period end's previous-period step will mark them.
        /// </summary>
        protected virtual void TidySalesAllocationsUpdateSalesAllocationNonAdvanced()
        {
            string stepName = SalesLedgerPeriodEndTaskNames.TidySalesAllocationsStep3;
            LogDebug("Starting " + stepName + ".");
            ProcessProgressMessage.Bar1Current++;
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            try
            {
                var count = BulkUpdateUtil.UpdateRecords<SalesAllocation>(TargetCompanyContext, t => t.AdvancedIndicator == true, t => new SalesAllocation { AdvancedIndicator = false, RecordLastModifiedDate = DateTime.Now }, x => x.RecordId, stepName);
                _resultBuilderList.AppendLine(stepName + " (Updated " + count + ")");
            }
            catch (Exception ex)
            {
                throw new Exception(" BulkUpdateUtil.UpdateRecords SalesAllocation failed in a TidySalesAllocationsUpdateSalesAllocationNonAdvanced() : " + ex);
            }

            LogDebug("Finished " + stepName + ".");
        }

    }
}
