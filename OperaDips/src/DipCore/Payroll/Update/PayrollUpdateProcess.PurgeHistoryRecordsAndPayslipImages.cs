/*
 * Purges old payroll history for the current payroll group inside a single transaction, and clears
 * or deletes the payslip PDFs those history rows point to. A first pass over the group's cached
 * history deletes rows older than the history-period cut-off. A second pass blanks the memo of
 * rows older than the payslip-history cut-off, and marks emailed-payslip file names as deleted.
 * Leavers' transactions are then removed, along with leavers who have no history left, unless the
 * personnel module is active. Each step adds to shared deleted and updated counters, which are
 * written to resultBuilderList once the transaction completes.
 */
using EntityFramework.Extensions;
using OperaDips.DipCore.Payroll.Update;
using OperaDips.DipCore.Payroll.Update.Models;
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Payroll.Update
{ 
    public partial class PayrollUpdateProcess : DipCoreBase, IServerCommand
    {
        /// <summary>
        /// Returns true once the transaction is disposed after a normal run, and false when any
        /// step throws.
        /// </summary>
        protected virtual bool PurgeHistoryRecordsAndPayslipImages()
        {
            int recordsDeleted = 0;
            int recordsUpdated = 0;
            string taskName = PayrollUpdateTaskNames.PurgeHistoryRecordsAndPayslipImages;
            LogDebug("Starting " + taskName + ".");
            this.ProcessProgressMessage.MessageText2 = taskName;
            this.ProcessProgressMessage.Bar1Current++;
            // Handing the progress message to BulkUpdateUtil lets the bulk deletes below report
            // against the same progress bar that was just advanced.
            BulkUpdateUtil.ProgressMessage = ProcessProgressMessage;
            DipUtil.SendProgressUpdate(CoreObjects, this.RequestHeader, this.ProcessProgressMessage);
            // Every database change below commits together only if scope.Complete is reached. An
            // exception skips it, so the scope is disposed without completing and the changes roll
            // back.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, this.transactionOptions))
            {
                try
                {
                    bool emailPayslipActivated = this.IsEmailPayslipActivated();

                    List<EmployeeHistoryModel> payrollHistories;
                    decimal histPeriods = this.payrollOption.HistoryPeriods;
                    string histYear;

                    // The cut-off is compared with the same year-plus-period number built in the
                    // loops below, so rows whose number is strictly lower count as expired.
                    decimal estimatedValue = this.GetEstimatedValue(histPeriods);

                    // Works on the in-memory history cached in _payrollHistories rather than
                    // re-querying the database, and keeps only rows of the current payroll group.
                    payrollHistories = this._payrollHistories
                        .Where(ph => ph.PayrollGroupCode == this.payrollOption.PayrollGroupCode)
                        .OrderBy(ph => ph.PayrollGroupCode)
                        .ThenBy(ph => ph.EmployeeReference)
                        .ThenBy(ph => ph.TaxYear)
                        .ThenBy(ph => ph.Period)
                        .ToList();


                    List<int> deleteHistIDs = new List<int>();
                    List<int> updateHistIDs = new List<int>();
                    List<int> updateHistIDsForPdfDelete = new List<int>();

                    foreach (EmployeeHistoryModel payHist in payrollHistories)
                    {
                        // Builds a sortable year key from the first and last two digits of
                        // TaxYear, prefixing each with 1 when it is below 50 and with 0 otherwise.
                        // For example, "23/24" becomes "123124" and "98/99" becomes "098099", so
                        // 20xx years rank above 19xx ones. A TaxYear shorter than two characters,
                        // or non-numeric, throws, which ends the whole purge through the catch.
                        histYear = (Convert.ToInt32(payHist.TaxYear.Substring(0, 2)) < 50 ? "1" : "0") +
                                payHist.TaxYear.Substring(0, 2) +
                                (Convert.ToInt32(payHist.TaxYear.Substring(payHist.TaxYear.Length - 2, 2)) < 50 ? "1" : "0") +
                                payHist.TaxYear.Substring(payHist.TaxYear.Length - 2, 2);

                        // The period is appended as text, so TaxYear "23/24" with period 5 gives
                        // 1231245 before the decimal comparison.
                        if (Convert.ToDecimal(histYear + payHist.Period) < estimatedValue)
                        {
                            this.DeletePDFs(payHist.Memo, "PayImage");
                            // The emailed-payslip file is only handled when that feature is active
                            // and the stored name contains ".pdf", compared case-insensitively.
                            if (emailPayslipActivated && !string.IsNullOrWhiteSpace(payHist.PssPayslipImageFileName) && payHist.PssPayslipImageFileName.ToLower().Contains(".pdf"))
                            {
                                this.DeletePDFs(payHist.PssPayslipImageFileName, "PayImage");
                                updateHistIDs.Add(payHist.RecordId);
                            }
                            // Every expired row is queued for deletion, whether or not it also had
                            // an emailed-payslip file.
                            deleteHistIDs.Add(payHist.RecordId);
                        }
                    }
                    
                    #region Delete/Update Match PayrollHistories queries into single varies queries using batch processing

                    if (updateHistIDs.Count > 0)
                    {
                        // Expired rows with an emailed PDF are flagged with
                        // PssPayslipImageFileName "*DELETED*" and a null PssImageDate in one
                        // set-based update, before the delete below runs on the same IDs.
                        recordsUpdated += this.TargetCompanyContext.PayrollHistories
                                            .Where(ph => updateHistIDs.Contains(ph.RecordId))
                                            .Update(p => new PayrollHistory { PssImageDate = null, PssPayslipImageFileName = "*DELETED*" });
                    }

                    recordsDeleted += this.BulkUpdateUtil.DeleteRecords<PayrollHistory>(this.TargetCompanyContext,
                                            ph => deleteHistIDs.Contains(ph.RecordId),
                                            x => x.RecordId, taskName);

                    // Both lists are cleared so the second pass can reuse updateHistIDs without
                    // carrying over IDs from the first pass.
                    deleteHistIDs.Clear();
                    updateHistIDs.Clear();
                    #endregion

                    decimal payslipHistPers = this.GetEstimatedValue(this.payrollOption.PayslipHistPers);
                    // When email payslips are inactive this stays 0, but the check at its use is
                    // guarded by emailPayslipActivated first, so the value is not relied on.
                    decimal pssHistoryPeriods = 0;
                    if (emailPayslipActivated)
                    {
                        pssHistoryPeriods = this.GetEstimatedValue(this.payrollOption.PssPayslipHistoryPeriods);
                    }
                    
                    // Walks the same cached list again, so it also visits rows that the first pass
                    // already deleted.
                    foreach (EmployeeHistoryModel payHist in payrollHistories)
                    {
                        histYear = (Convert.ToInt32(payHist.TaxYear.Substring(0, 2)) < 50 ? "1" : "0") +
                               payHist.TaxYear.Substring(0, 2) +
                               (Convert.ToInt32(payHist.TaxYear.Substring(payHist.TaxYear.Length - 2, 2)) < 50 ? "1" : "0") +
                               payHist.TaxYear.Substring(payHist.TaxYear.Length - 2, 2);

                        if (Convert.ToDecimal(histYear + payHist.Period) < payslipHistPers)
                        {
                            this.DeletePDFs(payHist.Memo, "PayImage");
                            updateHistIDsForPdfDelete.Add(payHist.RecordId);
                            // A row's emailed PDF is only removed when the row is also older than
                            // the separate emailed-payslip cut-off. That cut-off only matters for
                            // rows already past payslipHistPers, because this test is nested
                            // inside it.
                            if (emailPayslipActivated && Convert.ToDecimal(histYear + payHist.Period) < pssHistoryPeriods && !string.IsNullOrWhiteSpace(payHist.PssPayslipImageFileName) && payHist.PssPayslipImageFileName.ToLower().Contains(".pdf"))
                            {
                                this.DeletePDFs(payHist.PssPayslipImageFileName, "PayImage");
                                updateHistIDs.Add(payHist.RecordId);
                            }
                        }
                    }


                    #region Update Match PayrollHistories queries into single varies queries using batch processing
                    if (updateHistIDsForPdfDelete.Count > 0)
                    {
                        // Clears both memo fields for every row whose payslip image was removed in
                        // this pass.
                        recordsUpdated += this.TargetCompanyContext.PayrollHistories
                                            .Where(ph => updateHistIDsForPdfDelete.Contains(ph.RecordId))
                                            .Update(p => new PayrollHistory { Memo = string.Empty, TextMemo = string.Empty });
                    }
                    updateHistIDsForPdfDelete.Clear();

                    if (updateHistIDs.Count > 0)
                    {
                        recordsUpdated += this.TargetCompanyContext.PayrollHistories
                                            .Where(ph => updateHistIDs.Contains(ph.RecordId))
                                            .Update(p => new PayrollHistory { PssImageDate = null, PssPayslipImageFileName = "*DELETED*" });
                    }
                    updateHistIDsForPdfDelete.Clear();
                    updateHistIDs.Clear();
                    #endregion

                    IQueryable<PayrollEmployee> payEmployees;

                    // LvrStatus "H" selects the leavers of the current payroll group. Only their
                    // group, reference and record ID are loaded, by the ToList below.
                    payEmployees = this.TargetCompanyContext.PayrollEmployees.
                        Where(pe => (pe.LvrStatus == "H"
                        && pe.PayrollGroupCode == this.payrollOption.PayrollGroupCode));

                    var payEmployeesModels = payEmployees.Select(e => new { e.PayrollGroupCode, e.EmployeeReference, e.RecordId }).ToList();
                    
                    // When the personnel module is active, leaver records and their transactions
                    // are left untouched.
                    if(!(this.IsPersonnelModuleActivated()))
                    {
                        var empIDsToDelete = new List<int>();
                        if (payEmployeesModels != null)
                        {
                            foreach (var emp in payEmployeesModels)
                            {

                                // A leaver is queued for deletion only if no history rows remain
                                // for its group and reference. The check runs against the
                                // database, so it sees the history deletions made earlier in this
                                // transaction.
                                if (!(this.TargetCompanyContext.PayrollHistories.Any(ph => ph.PayrollGroupCode == emp.PayrollGroupCode
                                && ph.EmployeeReference == emp.EmployeeReference)))
                                {
                                    empIDsToDelete.Add(emp.RecordId);
                                }

                                // Transactions are deleted for every leaver, including those that
                                // still have history. The filter matches on employee reference
                                // alone, not on payroll group.
                                recordsDeleted += this.BulkUpdateUtil.DeleteRecords<PayrollTransaction>(this.TargetCompanyContext,
                                    pt => pt.EmployeeReference == emp.EmployeeReference,
                                    x => x.RecordId, taskName);
                            }
                            
                            #region Delete Payrolls into single varies queries using batch processing
                            recordsDeleted += this.BulkUpdateUtil.DeleteRecords<PayrollEmployee>(this.TargetCompanyContext,
                                            pe => empIDsToDelete.Contains(pe.RecordId),
                                            x => x.RecordId, taskName);
                            #endregion
                        }
                    }

                    // The transaction is completed before the in-memory lists are cleared and the
                    // totals are reported, so the result lines only appear for a committed purge.
                    scope.Complete();
                    payEmployeesModels.Clear();
                    payrollHistories.Clear();

                    resultBuilderList.AppendLine(string.Format("{0} (Deleted {1})", taskName, recordsDeleted));
                    resultBuilderList.AppendLine(string.Format("{0} (Updated {1})", taskName, recordsUpdated));

                    LogDebug("Finished " + taskName + ".");
                }
                catch (Exception Ex)
                {
                    // The exception is logged with its message and full detail. Returning false
                    // here leaves the scope uncompleted, so the database work is rolled back.
                    this.LogError($"Error occured while processing {taskName} : {Ex.Message} {Ex}", Ex);
                    return false;
                }
            }
            return true;
        }
    }
}
