/*
 * Locks each purchase-to-nominal transfer row passed in, along with the nominal account, type,
 * subtype and history rows that the transfer posts to, and returns the locked nominal rows in four
 * lists. For each transfer it finds the account model with the same account code. It then locks
 * that account, the type rows for its type code, the subtype rows for its type and subtype pair,
 * and the history row for the year and period in NominalOptions. The four lists also record what
 * is already locked, so nominal rows shared by several transfers are locked only once. Rows are
 * read from TargetCompanyContext with AsNoTracking, and any failed lock throws an exception that
 * names the record id and table.
 */
using Pegasus.Opera3SE.Commands;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.OperaDips;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipCore.Purchase;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
 
 namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Transfers.Purchase
 {
     public partial class NominalPurchaseTransferProcess : NominalProcessBase, IServerCommand
     {
         private void NominalRecordLock(List<PurchaseNominalTransfer> pnomlTransfers, List<NominalAccountModel> lstNominalAccountModel, out List<NominalAccount> lstRecordLockNominalAccount, out List<NominalType> lstRecordLockNominalType, out List<NominalSubType> lstRecordLockNominalSubType, out List<NominalHistory> lstRecordLockNominalHistory)
         {
             //Report Record Lock 
             lstRecordLockNominalAccount = new List<NominalAccount>();
             // Each call starts with empty lists, so de-duplication covers only the transfers in
             // this one call.
             lstRecordLockNominalType = new List<NominalType>();
             lstRecordLockNominalSubType = new List<NominalSubType>();
             lstRecordLockNominalHistory = new List<NominalHistory>();
             foreach (PurchaseNominalTransfer pnoml in pnomlTransfers)
             {
                 // Every transfer row is locked, with no check for repeats, and this happens
                 // before any of its nominal rows are looked at.
                 if (!pnoml.LockRecord())
                 {
                     // A lock failure stops the whole loop, so the transfers after this one are
                     // not locked.
                     throw new Exception(string.Format("Unable to lock record id={0} on table={1}", pnoml.RecordId, CompanyTables.PurchaseNominalTransfer));
                 }
                 LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.PurchaseNominalTransfer, pnoml.RecordId));
 
                 //Nominal Account
                 var accountModel = lstNominalAccountModel.Where(a => a.AccountCode == pnoml.NominalAccountCode).FirstOrDefault();
                 // With no account model for the transfer's code, the transfer stays locked but
                 // none of its account, type, subtype or history rows are locked.
                 if (accountModel != null)
                 {
                     // Each account is locked once per run. Later transfers to an account that is
                     // already locked skip only the account lock; the type, subtype and history
                     // checks below still run.
                     if (!lstRecordLockNominalAccount.Any(a => a.NominalAccountCode == pnoml.NominalAccountCode))
                     {
                         // The account row is matched on both account code and cost centre from
                         // the model, while the check above compares only the account code.
                         var accountToLock = TargetCompanyContext.PurchaseToNominalCompany.NominalAccounts
                         .AsNoTracking()
                         .Where(n => n.NominalAccountCode == accountModel.AccountCode && n.CostCentreCode == accountModel.CostCentreCode).FirstOrDefault();
                         // LockRecord returning false ends the run here, before the type, subtype
                         // or history rows of this transfer are touched.
                         if (!accountToLock.LockRecord())
                         {
                             throw new Exception(string.Format("Unable to lock record id={0} on table={1}", accountToLock.RecordId, CompanyTables.NominalAccount));
                         }
                         LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalAccount, accountToLock.RecordId));
                         // Adding the row here is what lets later transfers with the same account
                         // code skip this lookup and lock.
                         lstRecordLockNominalAccount.Add(accountToLock);
 
                     }
                         //NOMT - Nominal Type
                         var lockedAccountTypeToLock = lstNominalAccountModel.Where(z => z.AccountCode == pnoml.NominalAccountCode).Select(s => s.TypeCode).FirstOrDefault();
                         // This uses the same predicate as accountModel, so both codes come from
                         // that first matching model. If account X appears in two models, only the
                         // first one's type and subtype are used.
                         var lockedAccountSubTypeToLock = lstNominalAccountModel.Where(z => z.AccountCode == pnoml.NominalAccountCode).Select(s => s.SubTypeCode).FirstOrDefault();
 
                         // Type rows are locked once per type code. The subtype and history locks
                         // below run whether or not the type was already locked.
                         if (!lstRecordLockNominalType.Any(a => a.TypeCode == lockedAccountTypeToLock))
                         {
                             // A type code can match several rows, and all of them are locked.
                             var nominalTypeToLock = TargetCompanyContext.PurchaseToNominalCompany.NominalTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock).ToList();
                             // When no rows match, nothing is added to the list, so the next
                             // transfer with this type code queries again, and no error is raised.
                             if (nominalTypeToLock.Count > 0)
                             {
                                 foreach (var t in nominalTypeToLock)
                                 {
                                     if (!t.LockRecord())
                                     {
                                         throw new Exception(string.Format("Unable to lock record id={0} on table={1}", t.RecordId, CompanyTables.NominalType));
                                     }
                                     LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalType, t.RecordId));
                                     // Rows are added one by one, so if a later row in this loop
                                     // fails to lock, the earlier ones stay in the list.
                                     lstRecordLockNominalType.Add(t);
                                 }
                             }
 
                         }
                             //NOMS -  Nominal Subtype
                             if (!lstRecordLockNominalSubType.Any(a => a.TypeCode == lockedAccountTypeToLock && a.SubtypeCode == lockedAccountSubTypeToLock))
                             {
                                 // Subtypes are keyed by the pair. For example, type A subtype 1
                                 // and type B subtype 1 are separate entries, each locked once.
                                 var nominalSubTypeToLock = TargetCompanyContext.PurchaseToNominalCompany.NominalSubTypes.AsNoTracking().Where(t => t.TypeCode == lockedAccountTypeToLock && t.SubtypeCode == lockedAccountSubTypeToLock).ToList();
                                 if (nominalSubTypeToLock.Count > 0)
                                 {
                                     foreach (var t in nominalSubTypeToLock)
                                     {
                                         if (!t.LockRecord())
                                         {
                                             // Same failure handling as for types: the run stops,
                                             // and rows locked earlier in this loop remain in the
                                             // list.
                                             throw new Exception(string.Format("Unable to lock record id={0} on table={1}", t.RecordId, CompanyTables.NominalSubtype));
                                         }
                                         LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalSubtype, t.RecordId));
                                         lstRecordLockNominalSubType.Add(t);
                                     }
 
                                 }
                             }
                                     //NCBT - Nominal History
                                     var nominalHistory = TargetCompanyContext.PurchaseToNominalCompany.NominalHistories
                                     .AsNoTracking()
                                     .Where(nh => nh.NominalAccountCode == accountModel.AccountCode &&
                                     nh.CostCentreCode == accountModel.CostCentreCode &&
                                     nh.Year == NominalOptions.Year &&
                                     nh.Period == NominalOptions.PeriodNumber &&
                                     nh.TypeCode == lockedAccountTypeToLock &&
                                     nh.SubTypeCode == lockedAccountSubTypeToLock &&
                                     nh.NominalDepartmentCode == pnoml.NominalDepartmentCode &&
                                     nh.NominalProjectCode == pnoml.NominalProjectCode).FirstOrDefault();
 
                                     // The history row must match account, cost centre, options
                                     // year and period, type, subtype, and the transfer's
                                     // department and project. A transfer whose combination has no
                                     // history row locks nothing here and raises no error.
                                     if (nominalHistory != null)
                                     {
                                         // Rows are compared by record id, since entities fetched
                                         // with AsNoTracking give a new instance on each read.
                                         if (!lstRecordLockNominalHistory.Any(h => h.RecordId == nominalHistory.RecordId))
                                         {
                                             if (!nominalHistory.LockRecord())
                                             {
                                                 // The message uses the record id of the history row
                                                 // that was found, not the transfer's id.
                                                 throw new Exception(string.Format("Unable to lock record id={0} on table={1}", nominalHistory.RecordId, CompanyTables.NominalHistory));
                                             }
                                             LogTrace(string.Format("Locked {0} record id={1}", CompanyTables.NominalHistory, nominalHistory.RecordId));
                                             // Later transfers with the same account, department
                                             // and project combination find this record id in the
                                             // list and skip the lock.
                                             lstRecordLockNominalHistory.Add(nominalHistory);
                                         }
                                     }
                 }
             }
         }
     }
 }
