/*
 * Describes one nominal posting: the account and its type codes, the period flags, base and
 * foreign values, references and source details. Every string property starts as string.Empty, so
 * a new instance holds no null string unless one is assigned. Flags start false and numbers start
 * at zero. ToString renders every field into one line of text.
 */
using System;

namespace Pegasus.Opera3SE.OperaDips.DipCore.Nominal.Models
{
    public class NominalPostingModel
    {
        /// <summary>
        /// The string.Empty defaults let ToString and string comparisons run on a freshly built
        /// posting without null checks.
        /// </summary>
        public string AccountCode { get; set; } = string.Empty;

        public bool OpaInUse { get; set; }

        public string CostCentreCode { get; set; } = string.Empty;

        public string AccountTypeCode { get; set; } = string.Empty;

        public string AccountSubTypeCode { get; set; } = string.Empty;

        public string DistributeAccountTypeCode { get; set; } = string.Empty;

        public string DistributeAccountSubTypeCode { get; set; } = string.Empty;

        /// <summary>
        /// The Is* flags are independent booleans with no logic linking them, so whoever builds a
        /// posting must set each one consistently with the others.
        /// </summary>
        public bool IsRedistribute { get; set; }

        public bool IsConsolidated { get; set; }

        public bool IsRecurringJournal { get; set; }

        public bool IsReversingJournal { get; set; }

        public bool IsPreviousYearTransaction { get; set; }

        public bool IsCreditAccount { get; set; }

        public bool IsForeignCurrency { get; set; }

        public bool IsForeignCreditAccount { get; set; }

        public bool IsPostingToCurrentYear { get; set; }

        public bool IsPostingToCurrentPeriod { get; set; }

        public bool IsPostingToPreviousPeriod { get; set; }

        public int PeriodPostFlag { get; set; }

        /// <summary>
        /// EntryDate is the only nullable value here; when it is null, the interpolation in
        /// ToString writes nothing after the "EntryDate = " label.
        /// </summary>
        public DateTime? EntryDate { get; set; }

        public decimal TransferValue { get; set; }

        public decimal ExchangeRate { get; set; }

        public string CurrencyCode { get; set; } = string.Empty;

        /// <summary>
        /// ForeignCurrencyDecimals is decimal here, while NominalForeignTransactionUpdateModel
        /// holds it as int, so copying from this model into that one needs an explicit cast.
        /// </summary>
        public decimal ForeignCurrencyDecimals { get; set; }

        public bool ForeignCurrencyMultiply { get; set; }

        public decimal ForeignValue { get; set; }

        public string ItemDescription { get; set; } = string.Empty;

        public string Comment { get; set; } = string.Empty;

        public string TransactionReference { get; set; } = string.Empty;

        public string Reference { get; set; } = string.Empty;

        /// <summary>
        /// JournalId, Rectification, RectificationJournalNumber, TransactionPeriod,
        /// TransactionYear, PostToPeriod, PostingGroup and SourceJournalId are all decimal and read
        /// zero when not set.
        /// </summary>
        public decimal JournalId { get; set; }

        public decimal Rectification { get; set; }

        public decimal RectificationJournalNumber { get; set; }

        public string LedgerTransactionType { get; set; } = string.Empty;

        public string TransferType { get; set; } = string.Empty;

        public string NominalDepartmentCode { get; set; }  = string.Empty;

        public string NominalProjectCode { get; set; }   = string.Empty;

        public decimal TransactionPeriod { get; set; }

        public decimal TransactionYear { get; set; }

        public decimal PostToPeriod { get; set; }
        public decimal PostingGroup { get; set; }

        public string PostingId { get; set; } = string.Empty;

        public string SourceCompany { get; set; } = string.Empty;

        public decimal SourceJournalId { get; set; }

        public bool VatAnalysis { get; set; }

        public string InputBy { get; set; } = string.Empty;

        /// <summary>
        /// Builds one line of "Name = value" pairs joined by ", ", covering every property with no
        /// trailing separator. Some labels are shorter than the property names: AccountCode appears
        /// as Account, CostCentreCode as CostCentre, CurrencyCode as Currency,
        /// NominalDepartmentCode as NominalDepartment and NominalProjectCode as NominalProject, so
        /// text searches must use the label. Interpolation formats values with the current culture,
        /// so decimals and dates can look different between machines.
        /// </summary>
        public override string ToString()
        {
            return $"OpaInUse = {OpaInUse}, " +
                $"Account = {AccountCode}, " +
                $"CostCentre = {CostCentreCode}, " +
                $"AccountType = {AccountTypeCode}, " +
                $"AccountSubType = {AccountSubTypeCode}, " +
                $"DistributeAccountType = {DistributeAccountTypeCode}, " +
                $"DistributeAccountSubType = {DistributeAccountSubTypeCode}, " +
                $"IsRedistribute = {IsRedistribute}, " +
                $"IsConsolidated = {IsConsolidated}, " +
                $"IsRecurringJournal = {IsRecurringJournal}, " +
                $"IsReversingJournal = {IsReversingJournal}, " +
                $"IsPreviousYearTransaction = {IsPreviousYearTransaction}, " +
                $"IsCreditAccount = {IsCreditAccount}, " +
                $"IsForeignCurrency = {IsForeignCurrency}, " +
                $"IsForeignCreditAccount = {IsForeignCreditAccount}, " +
                $"IsPostingToCurrentYear = {IsPostingToCurrentYear}, " +
                $"IsPostingToCurrentPeriod = {IsPostingToCurrentPeriod}, " +
                $"IsPostingToPreviousPeriod = {IsPostingToPreviousPeriod}, " +
                $"PeriodPostFlag = {PeriodPostFlag}, " +
                $"EntryDate = {EntryDate}, " +
                $"TransferValue = {TransferValue}, " +
                $"ExchangeRate = {ExchangeRate}, " +
                $"Currency = {CurrencyCode}, " +
                $"ForeignCurrencyDecimals = {ForeignCurrencyDecimals}, " +
                $"ForeignCurrencyMultiply = {ForeignCurrencyMultiply}, " +
                $"ForeignValue = {ForeignValue}, " +
                $"ItemDescription = {ItemDescription}, " +
                $"Comment = {Comment}, " +
                $"TransactionReference = {TransactionReference}, " +
                $"Reference = {Reference}, " +
                $"JournalId = {JournalId}, " +
                $"Rectification = {Rectification}, " +
                $"RectificationJournalNumber = {RectificationJournalNumber}, " +
                $"LedgerTransactionType = {LedgerTransactionType}, " +
                $"TransferType = {TransferType}, " +
                $"NominalDepartment = {NominalDepartmentCode}, " +
                $"NominalProject = {NominalProjectCode}, " +
                $"TransactionPeriod = {TransactionPeriod}, " +
                $"TransactionYear = {TransactionYear}, " +
                $"PostToPeriod = {PostToPeriod}, " +
                $"PostingGroup = {PostingGroup}, " +
                $"PostingId = {PostingId}, " +
                $"SourceCompany = {SourceCompany}, " +
                $"SourceJournalId = {SourceJournalId}, " +
                $"VatAnalysis = {VatAnalysis}, " +
                $"InputBy = {InputBy}";
        }
    }
}
