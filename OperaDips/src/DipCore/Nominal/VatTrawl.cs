/*
 * Turns the nominal VAT lookup records into system VAT transaction rows, adding a second,
 * sign-flipped row for each record marked as a reversing journal, and then deletes the active
 * nominal VAT transfer records. RunVatTrawl drives the run: it reserves one block of record ids up
 * front, and CreateZvtranFromNominalVat fills in each row and saves it through the context.
 * SaveBulkZvtran bulk-inserts whatever is queued in the shared bulkZVtran list and then empties
 * it. SystemDate and NextPeriodStartDate, along with the context, header and progress objects,
 * must be set before RunVatTrawl is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models;
using Pegasus.Opera3SE.OperaDips.DipUtils;
using Pegasus.Opera3SE.Commands;
using System.Data.Entity.Infrastructure;
using Pegasus.Opera3SE.IMS.Messages;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal
{
    public partial class VatTrawl
    {
        #region Properties
        public string CalledByProcessName { get; set; }
        public ICoreObjects CoreObjects { get; set; }
        public CompanyDatabase CompanyContext { get; set; }
        public CommonRequestHeader RequestHeader { get; set; }
        public NamedStringsMessage MessageDetails { get; set; }
        /// <summary>
        /// Stamped on every created row as its TransferDate and as the first TransactionDate, which
        /// both branches of CreateZvtranFromNominalVat later replace.
        /// </summary>
        public DateTime SystemDate { get; set; }
        /// <summary>
        /// Used only as the tax point of reversing rows, so that the reversal lands in the next VAT
        /// period.
        /// </summary>
        public DateTime NextPeriodStartDate { get; set; }
        public ProgressMessage ProgressMessage { get; set; }
        #endregion
        #region Helper Properties
        private BulkUpdateUtil _bulkUpdateUtil;
        private BulkUpdateUtil BulkUpdateUtil
        {
            get
            {
                return _bulkUpdateUtil ?? (_bulkUpdateUtil = new BulkUpdateUtil());
            }
        }
        /// <summary>
        /// Queue of rows for SaveBulkZvtran; it is cleared after each bulk insert, so the same rows
        /// are never inserted twice.
        /// </summary>
        private List<SystemVatTransaction> bulkZVtran = new List<SystemVatTransaction>();

        private string zvtran;
        /// <summary>
        /// Looked up on first use and cached, because it is used both to reserve ids and as the
        /// bulk-insert target.
        /// </summary>
        private string ZvtranTableName
        {
            get
            {
                return zvtran ?? (zvtran = SystemVatTransaction.GetDatabaseTableName());
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Returns an empty string in every path shown; progress and outcome are reported through
        /// the trace log instead.
        /// </summary>
        public string RunVatTrawl()
        {
            CoreObjects.Logging.WriteTrace("Starting RunVatTrawl().");
            string rtnMessage = string.Empty;

            // configure bulk update util
            BulkUpdateUtil.CommonRequestHeader = RequestHeader;
            BulkUpdateUtil.CoreObjects = CoreObjects;
            BulkUpdateUtil.ProgressMessage = ProgressMessage;
            // Get Records From Nvat Model
            List<NominalVatTrawlLookUpModel> nvList = GetNominalVatTrawlLookUpModel(CompanyContext);

            if (nvList != null && nvList.Count > 0)
            {
                // total number of records to be inserted, or the new Ids to be allocated.
                // include the reversing records                
                int totNumRecordsToInsert = nvList.Where(n => n.ReversingJournal == true).Count();
                int newIds = nvList.Count + totNumRecordsToInsert;

                // generate new ids.
                int nextId = CompanyContext.GetNewRecordIdBatch(ZvtranTableName, newIds);

                foreach (var nvRecord in nvList)
                {
                    CreateZvtranFromNominalVat(nextId, false, nvRecord, CompanyContext);
                    nextId++;
                    // The reversing row takes the id right after its source row, so the pairs stay
                    // next to each other in id order.
                    if (nvRecord.ReversingJournal == true)
                    {
                        CreateZvtranFromNominalVat(nextId, true, nvRecord, CompanyContext);
                        nextId++;
                    }
                }

                // SaveBulk Zvtrans + any reversing ones.
                SaveBulkZvtran(CompanyContext);

                CoreObjects.Logging.WriteTrace("Deleting Active Nominal Vat Records"); // 1 == Active Record.
                // This runs only when there were lookup records; with an empty list, nothing is
                // created or deleted.
                BulkUpdateUtil.DeleteRecords<NominalVatTransfer>(CompanyContext, x => x.RecordStatus == 1);
            }
                                  
            CoreObjects.Logging.WriteTrace("Finished RunVatTrawl().");
            return rtnMessage;
        }
        /// <summary>
        /// True only when exactly one EC VAT country is flagged as home. Zero or several both give
        /// false.
        /// </summary>
        public bool ValidateHomeCountry()
        {
            var noHomeCountries = CompanyContext.ECVATCountries.Where(v => v.HomeIndicator == true).Count();
            return noHomeCountries == 1;
        }
        /// <summary>
        /// Copies the box indicators and identifying fields unchanged. Only the dates, type and
        /// signs depend on reversingJournal.
        /// </summary>
        public void CreateZvtranFromNominalVat(int newId, bool reversingJournal, NominalVatTrawlLookUpModel nvatLookUpRecord, CompanyDatabase companyContext)
        {
            SystemVatTransaction zVat = companyContext.GetNewSystemVatTransaction(false, true);
            zVat.RecordId = newId;

            zVat.AccountCode = nvatLookUpRecord.AccountCode;
            zVat.VatCode = nvatLookUpRecord.VatCode;
            zVat.OutputTax = nvatLookUpRecord.Box1Indicator;
            zVat.EcAcquisitionsTax = nvatLookUpRecord.Box2Indicator;
            zVat.InputTax = nvatLookUpRecord.Box4Indicator;
            zVat.Outputs = nvatLookUpRecord.Box6Indicator;
            zVat.Inputs = nvatLookUpRecord.Box7Indicator;
            zVat.EcSuppliesValue = nvatLookUpRecord.Box8Indicator;
            zVat.EcAcquisitionsValue = nvatLookUpRecord.Box9Indicator;
            zVat.LedgerAccountCode = nvatLookUpRecord.AccountCode;
            zVat.TransactionDate = SystemDate;
            zVat.Source = "N";
            zVat.Reference = nvatLookUpRecord.Reference;
            zVat.VatCountryTypeCode = nvatLookUpRecord.VatCountry;
            zVat.VatRate = nvatLookUpRecord.VatRate;
            zVat.VatCodeType = nvatLookUpRecord.VatType;
            zVat.TransferDate = SystemDate;

            if (reversingJournal == true)
            {
                zVat.ReverseJnlFlag = true;
                zVat.TaxPoint = NextPeriodStartDate;
                // The reversing row is dated one month after the original posting, and it needs
                // PostingDate to hold a value.
                zVat.TransactionDate = nvatLookUpRecord.PostingDate.Value.AddMonths(1);
                zVat.Type = GetReversingTransactionType(nvatLookUpRecord.Type);
                // Value is the goods amount net of VAT. With goods 120 and VAT 20, the normal row
                // gets Value 100 and VatValue 20, and the reversing row gets -100 and -20.
                zVat.Value = -(nvatLookUpRecord.GoodsValue - nvatLookUpRecord.VatValue);
                zVat.VatValue = -nvatLookUpRecord.VatValue;
            }
            else
            {
                zVat.ReverseJnlFlag = false;
                zVat.TaxPoint = nvatLookUpRecord.TaxPointDate;
                zVat.TransactionDate = nvatLookUpRecord.PostingDate;
                zVat.Type = nvatLookUpRecord.Type;
                zVat.Value = nvatLookUpRecord.GoodsValue - nvatLookUpRecord.VatValue;
                zVat.VatValue = nvatLookUpRecord.VatValue;
            }
            // The row is added to the CompanyContext property rather than the companyContext
            // parameter, and it is saved at once, one row per call.
            CompanyContext.SystemVatTransactions.Add(zVat);
            DipUtil.SaveChanges(CompanyContext);
        }
        public void SaveBulkZvtran(CompanyDatabase companyContext)
        {
            CoreObjects.Logging.WriteTrace("Starting SaveBulkZvtran().");

            if (companyContext == null)
                throw new Exception("SaveBulkZvtran failed. CompanyContext must not be null.");

            if (bulkZVtran != null && bulkZVtran.Count > 0)
            {
                // Resets the second progress bar so that it covers the rows about to be inserted.
                ProgressMessage.Bar2Current = 0;
                ProgressMessage.Bar2Max = bulkZVtran.Count;
                DipUtil.SendProgressUpdate(CoreObjects, RequestHeader, ProgressMessage, false);
                BulkUpdateUtil.BulkInsert<SystemVatTransaction>(bulkZVtran,
                   companyContext.Database.Connection as SqlConnection,
                   ZvtranTableName,
                   true,
                   180,
                   10000);

                bulkZVtran.Clear();

            }
            CoreObjects.Logging.WriteTrace("Finished SaveBulkZvtran().");
        }
        /// <summary>
        /// Swaps invoice and credit types, ignoring case. Any other type gives an empty string.
        /// </summary>
        private string GetReversingTransactionType(string currentType)
        {
            switch (currentType.ToUpper())
            {
                case "I":
                    return "C";

                case "C":
                    return "I";

                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
