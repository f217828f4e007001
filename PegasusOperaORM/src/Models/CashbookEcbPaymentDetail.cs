using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Table adpout represents the table: Electronic Cash Trans. File
	/// </summary>
	[Table("adpout")]
	public class CashbookEcbPaymentDetail : CoreModelClass 
	{
		/// <summary>
		/// Get the data source table name as variable this allows different objects to point to the same source table
		/// </summary>
		public override string GetTableName()
		{
			// This value must match the Table attribute on the class, because both name the same
			// source table.
			return "adpout";
		}

		/// <summary>
		/// Get the data source table name as string - useful for inline queries
		/// </summary>
		public static string GetDatabaseTableName()
		{
			// This is the static counterpart of GetTableName and must return the same name.
			return "adpout";
		}
		
		/// <summary>
		/// Enumerator of column names that are considered key columns
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// Static enumerator used for the underlying database table column au_acnt representing the Bank Account
			/// </summary>
			BankAccountCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_bic representing the BIC
			/// </summary>
			Bic,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_entry representing the Cashbook Entry Ref.
			/// </summary>
			CashbookEntryReference,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_cbtype representing the Cashbook Type
			/// </summary>
			CashbookTypeCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_cntr representing the Cost Centre
			/// </summary>
			CostCentreCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_fcurr representing the Foreign Currency
			/// </summary>
			CurrencyCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_fcdec representing the Currency Decimals
			/// </summary>
			CurrencyDecimals,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_fcmult representing the Currency Mult Flag
			/// </summary>
			CurrencyMultFlag,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_pstdate representing the ECB Transaction Date
			/// </summary>
			ElectronicCashbookTransactionDate,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_ecbtype representing the ECB Type
			/// </summary>
			ElectronicCashbookType,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_ecbpayd representing the ECB Value Date
			/// </summary>
			ElectronicCashbookValueDate,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_fcrate representing the Exchange Rate
			/// </summary>
			ExchangeRate,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_fcval representing the Foreign Value
			/// </summary>
			ForeignValue,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_postgrp representing the Group Posting
			/// </summary>
			GroupPosting,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_home representing the Home Value
			/// </summary>
			HomeValue,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_iban representing the IBAN
			/// </summary>
			Iban,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_account representing the Ledger Account Code
			/// </summary>
			LedgerAccountCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_name representing the Ledger Account Name
			/// </summary>
			LedgerAccountName,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_pbank representing the Payee Bank A/c No.
			/// </summary>
			PayeeBankAccountNumber,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_psort representing the Payee Bank Sort Code
			/// </summary>
			PayeeBankSortCode,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_batchid representing the Payment Batch ID
			/// </summary>
			PaymentBatchId,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_payid representing the Payment ID - ECB
			/// </summary>
			PaymentIdElectronicCashbook,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_inputby representing the Payment Input By
			/// </summary>
			PaymentInputBy,
			/// <summary>
			/// Static enumerator used for the underlying database table column state representing the State
			/// </summary>
			RecordStatus,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_srcco representing the Source Company ID
			/// </summary>
			SourceCompanyId,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_source representing the Source Ledger ID
			/// </summary>
			SourceLedgerId,
			/// <summary>
			/// Static enumerator used for the underlying database table column au_refer representing the Transaction Ref.
			/// </summary>
			TransactionReference
		}
		
		/// <summary>
		/// Use this constructor if you need the class without a parent entity context
		/// </summary>
		public CashbookEcbPaymentDetail() : base()
		{
		}
		
		/// <summary>
		/// Overload constructor that will assist when creating instanced of this class from the CompanyDatabase object
		/// </summary>
		public CashbookEcbPaymentDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is assigned before defaults and the new id are set, so code run by those
			// steps can already see it.
			this.ParentContext = parentContext;
            // Both flags are independent, so a caller may get defaults without a key, a key
            // without defaults, or neither.
            if (setDefaultValues)
				this.SetDefaultValues();
			if (setRecordNewId)
				this.SetNewRecordId();
		}
		
		/// <summary>
		/// Set the default values for the field collection in this entity
		/// </summary>
		public void SetDefaultValues()
		{
			// Strings are set to empty rather than left null. Numeric fields stay 0,
			// CurrencyMultFlag stays false and the two nullable dates stay null, because they are
			// not touched here. RecordId is not set here either, so SetNewRecordId must be called
			// separately when a key is needed.
			this.BankAccountCode = "";
			this.CostCentreCode = "";
			this.CashbookTypeCode = "";
			this.CashbookEntryReference = "";
			this.PayeeBankAccountNumber = "";
			this.PayeeBankSortCode = "";
			this.LedgerAccountCode = "";
			this.LedgerAccountName = "";
			this.SourceLedgerId = "";
			this.CurrencyCode = "";
			this.ElectronicCashbookType = "";
			this.SourceCompanyId = "";
			this.TransactionReference = "";
			this.PaymentInputBy = "";
			this.Bic = "";
			this.Iban = "";
			// Creation and modified dates come from two separate Now() calls.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// Status 1 reads back as RecordStatusTypes.Active through RecordStatusType.
			this.RecordStatus = (short)1;
		}
		
		/// <summary>
		/// Update the primary key field 'RecordId' with a new random guid key value
		/// </summary>
		public void SetNewRecordId()
		{
			// This overwrites any existing key, so calling it on a loaded record gives it a new
			// identity.
			this.RecordId = this.NewId();
		}
		
		/// <summary>
		/// Use this method to copy the current CashbookEcbPaymentDetail entity object into a new record
		/// </summary>
		public CashbookEcbPaymentDetailCopyRecordRequest CopyRecord()
		{
			// Nothing is copied until Into or AsCashbookEcbPaymentDetail is called on the returned
			// request, so the source is read at that moment, not now.
			return new CashbookEcbPaymentDetailCopyRecordRequest(this);
		}
	
		/// <summary>
		/// Request DTO for the <see cref='CopyRecord'> method
		/// </summary>
		public class CashbookEcbPaymentDetailCopyRecordRequest
		{
			private CashbookEcbPaymentDetail ParentEntity { get; set; }
			/// <summary>
			/// This property is not read or written anywhere in this class.
			/// </summary>
			private CashbookEcbPaymentDetail TemplateSalesAccount { get; set; }
			/// <summary>
			/// Each list starts empty, and an empty IncludedFields list means every field is
			/// eligible for copying.
			/// </summary>
			private List<CashbookEcbPaymentDetail.Fields> IncludedFields { get; set; } = new List<CashbookEcbPaymentDetail.Fields>();
			private List<CashbookEcbPaymentDetail.Fields> ExcludedFields { get; set; } = new List<CashbookEcbPaymentDetail.Fields>();
			
			/// <summary>
			/// Constructor for <see cref='CopyRecord'> method request class
			/// </summary>
			public CashbookEcbPaymentDetailCopyRecordRequest(CashbookEcbPaymentDetail entity)
			{
				this.ParentEntity = entity;
			}
		
			/// <summary>
			/// Include Class CashbookEcbPaymentDetail fields to the <see cref='CopyRecord'> method
			/// </summary>
			public CashbookEcbPaymentDetail.CashbookEcbPaymentDetailCopyRecordRequest WithFields(CashbookEcbPaymentDetail.Fields field, params CashbookEcbPaymentDetail.Fields[] fields)
			{
				// Each call replaces any list set by an earlier WithFields call rather than adding
				// to it. The leading parameter forces at least one field, so a list set here is
				// never empty and the copy narrows to just these fields.
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);
				
				return this;
			}
		
			/// <summary>
			/// Exclude Class CashbookEcbPaymentDetail fields to the <see cref='CopyRecord'> method
			/// </summary>
			public CashbookEcbPaymentDetail.CashbookEcbPaymentDetailCopyRecordRequest ExceptFields(CashbookEcbPaymentDetail.Fields field, params CashbookEcbPaymentDetail.Fields[] fields)
			{
				// Each call also replaces any earlier exclusion list. Exclusion is checked before
				// inclusion in Into, so a field named in both lists is not copied.
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);
				
				return this;
			}
			
			/// <summary>
			/// Execute the copy record method based on the CashbookEcbPaymentDetail entites current state to the target template specified
			/// </summary>
			public void Into(CashbookEcbPaymentDetail template)
			{
				// Each field is copied only if it is not excluded and either no inclusion list was
				// given or the field is in it. For example, WithFields(Iban,
				// Bic).ExceptFields(Bic) copies only Iban. RecordId, RecordCreationDate and
				// RecordLastModifiedDate have no entry in Fields, so they are never copied and the
				// target keeps its own key and dates. Only the target's properties are written;
				// the source entity is not changed.
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.BankAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.BankAccountCode) == true)) template.BankAccountCode = ParentEntity.BankAccountCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.Bic) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.Bic) == true)) template.Bic = ParentEntity.Bic;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CashbookEntryReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CashbookEntryReference) == true)) template.CashbookEntryReference = ParentEntity.CashbookEntryReference;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CashbookTypeCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CashbookTypeCode) == true)) template.CashbookTypeCode = ParentEntity.CashbookTypeCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CostCentreCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CostCentreCode) == true)) template.CostCentreCode = ParentEntity.CostCentreCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyCode) == true)) template.CurrencyCode = ParentEntity.CurrencyCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyDecimals) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyDecimals) == true)) template.CurrencyDecimals = ParentEntity.CurrencyDecimals;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyMultFlag) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.CurrencyMultFlag) == true)) template.CurrencyMultFlag = ParentEntity.CurrencyMultFlag;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookTransactionDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookTransactionDate) == true)) template.ElectronicCashbookTransactionDate = ParentEntity.ElectronicCashbookTransactionDate;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookType) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookType) == true)) template.ElectronicCashbookType = ParentEntity.ElectronicCashbookType;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookValueDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.ElectronicCashbookValueDate) == true)) template.ElectronicCashbookValueDate = ParentEntity.ElectronicCashbookValueDate;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.ExchangeRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.ExchangeRate) == true)) template.ExchangeRate = ParentEntity.ExchangeRate;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.ForeignValue) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.ForeignValue) == true)) template.ForeignValue = ParentEntity.ForeignValue;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.GroupPosting) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.GroupPosting) == true)) template.GroupPosting = ParentEntity.GroupPosting;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.HomeValue) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.HomeValue) == true)) template.HomeValue = ParentEntity.HomeValue;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.Iban) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.Iban) == true)) template.Iban = ParentEntity.Iban;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.LedgerAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.LedgerAccountCode) == true)) template.LedgerAccountCode = ParentEntity.LedgerAccountCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.LedgerAccountName) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.LedgerAccountName) == true)) template.LedgerAccountName = ParentEntity.LedgerAccountName;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.PayeeBankAccountNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.PayeeBankAccountNumber) == true)) template.PayeeBankAccountNumber = ParentEntity.PayeeBankAccountNumber;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.PayeeBankSortCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.PayeeBankSortCode) == true)) template.PayeeBankSortCode = ParentEntity.PayeeBankSortCode;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentBatchId) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentBatchId) == true)) template.PaymentBatchId = ParentEntity.PaymentBatchId;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentIdElectronicCashbook) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentIdElectronicCashbook) == true)) template.PaymentIdElectronicCashbook = ParentEntity.PaymentIdElectronicCashbook;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentInputBy) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.PaymentInputBy) == true)) template.PaymentInputBy = ParentEntity.PaymentInputBy;
				// RecordStatus is copied like any other field, so a copy of a record with status 2
				// also has status 2 unless this field is excluded.
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.RecordStatus) == true)) template.RecordStatus = ParentEntity.RecordStatus;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.SourceCompanyId) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.SourceCompanyId) == true)) template.SourceCompanyId = ParentEntity.SourceCompanyId;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.SourceLedgerId) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.SourceLedgerId) == true)) template.SourceLedgerId = ParentEntity.SourceLedgerId;
				if (ExcludedFields.Contains(CashbookEcbPaymentDetail.Fields.TransactionReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(CashbookEcbPaymentDetail.Fields.TransactionReference) == true)) template.TransactionReference = ParentEntity.TransactionReference;
			}
	
			/// <summary>
			/// Execute the copy record method and return a new instance prepopulated with the values from the current entity
			/// </summary>
			public CashbookEcbPaymentDetail AsCashbookEcbPaymentDetail()
			{
				// With a context, the new instance comes from the company database with the
				// argument pair (false, true). Without a context, the parameterless constructor is
				// used, which sets no defaults and no RecordId. In that case string fields not
				// copied stay null and RecordStatus stays 0 unless copied.
				var result = (this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCashbookEcbPaymentDetail(false, true) : new CashbookEcbPaymentDetail());
				// Copying happens after construction, so copied values override anything the
				// factory or constructor put in place.
				this.Into(result);
				return result;
			}
		}
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_acnt')
		/// </summary>
		[Column("au_acnt")]
		[Display(Name = "Bank Account")]
		public virtual string BankAccountCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_acnt')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'BankAccountCode' instead.", true)]
		public virtual string _au_acnt { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_cntr')
		/// </summary>
		[Column("au_cntr")]
		[Display(Name = "Cost Centre")]
		public virtual string CostCentreCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_cntr')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CostCentreCode' instead.", true)]
		public virtual string _au_cntr { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_cbtype')
		/// </summary>
		[Column("au_cbtype")]
		[Display(Name = "Cashbook Type")]
		public virtual string CashbookTypeCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_cbtype')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CashbookTypeCode' instead.", true)]
		public virtual string _au_cbtype { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_entry')
		/// </summary>
		[Column("au_entry")]
		[Display(Name = "Cashbook Entry Ref.")]
		public virtual string CashbookEntryReference { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_entry')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CashbookEntryReference' instead.", true)]
		public virtual string _au_entry { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_pbank')
		/// </summary>
		[Column("au_pbank")]
		[Display(Name = "Payee Bank A/c No.")]
		public virtual string PayeeBankAccountNumber { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_pbank')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PayeeBankAccountNumber' instead.", true)]
		public virtual string _au_pbank { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_psort')
		/// </summary>
		[Column("au_psort")]
		[Display(Name = "Payee Bank Sort Code")]
		[OperaRegularExpression(@"[0-9]{2}-[0-9]{2}-[0-9]{2}", ErrorMessage = "Value of Payee Bank Sort Code (PayeeBankSortCode) does not match the required text pattern")]
		public virtual string PayeeBankSortCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_psort')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PayeeBankSortCode' instead.", true)]
		public virtual string _au_psort { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_account')
		/// </summary>
		[Column("au_account")]
		[Display(Name = "Ledger Account Code")]
		public virtual string LedgerAccountCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_account')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'LedgerAccountCode' instead.", true)]
		public virtual string _au_account { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_name')
		/// </summary>
		[Column("au_name")]
		[Display(Name = "Ledger Account Name")]
		public virtual string LedgerAccountName { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_name')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'LedgerAccountName' instead.", true)]
		public virtual string _au_name { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_source')
		/// </summary>
		[Column("au_source")]
		[Display(Name = "Source Ledger ID")]
		public virtual string SourceLedgerId { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_source')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SourceLedgerId' instead.", true)]
		public virtual string _au_source { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_home')
		/// </summary>
		[Column("au_home")]
		[Display(Name = "Home Value")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal HomeValue { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_home')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'HomeValue' instead.", true)]
		public virtual decimal _au_home { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcval')
		/// </summary>
		[Column("au_fcval")]
		[Display(Name = "Foreign Value")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignValue { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcval')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ForeignValue' instead.", true)]
		public virtual decimal _au_fcval { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcurr')
		/// </summary>
		[Column("au_fcurr")]
		[Display(Name = "Foreign Currency")]
		public virtual string CurrencyCode { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcurr')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string _au_fcurr { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcdec')
		/// </summary>
		[Column("au_fcdec")]
		[Display(Name = "Currency Decimals")]
		[Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CurrencyDecimals { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcdec')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CurrencyDecimals' instead.", true)]
		public virtual decimal _au_fcdec { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcmult')
		/// </summary>
		[Column("au_fcmult")]
		[Display(Name = "Currency Mult Flag")]
		public virtual bool CurrencyMultFlag { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcmult')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CurrencyMultFlag' instead.", true)]
		public virtual bool _au_fcmult { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcrate')
		/// </summary>
		[Column("au_fcrate")]
		[Display(Name = "Exchange Rate")]
		[Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ExchangeRate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_fcrate')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ExchangeRate' instead.", true)]
		public virtual decimal _au_fcrate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_ecbtype')
		/// </summary>
		[Column("au_ecbtype")]
		[Display(Name = "ECB Type")]
		public virtual string ElectronicCashbookType { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_ecbtype')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ElectronicCashbookType' instead.", true)]
		public virtual string _au_ecbtype { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_ecbpayd')
		/// </summary>
		[Column("au_ecbpayd")]
		[Display(Name = "ECB Value Date")]
		public virtual DateTime? ElectronicCashbookValueDate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_ecbpayd')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ElectronicCashbookValueDate' instead.", true)]
		public virtual DateTime? _au_ecbpayd { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_pstdate')
		/// </summary>
		[Column("au_pstdate")]
		[Display(Name = "ECB Transaction Date")]
		public virtual DateTime? ElectronicCashbookTransactionDate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_pstdate')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ElectronicCashbookTransactionDate' instead.", true)]
		public virtual DateTime? _au_pstdate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_postgrp')
		/// </summary>
		[Column("au_postgrp")]
		[Display(Name = "Group Posting")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal GroupPosting { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_postgrp')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'GroupPosting' instead.", true)]
		public virtual decimal _au_postgrp { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_srcco')
		/// </summary>
		[Column("au_srcco")]
		[Display(Name = "Source Company ID")]
		public virtual string SourceCompanyId { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_srcco')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SourceCompanyId' instead.", true)]
		public virtual string _au_srcco { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_payid')
		/// </summary>
		[Column("au_payid")]
		[Display(Name = "Payment ID - ECB")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PaymentIdElectronicCashbook { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_payid')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PaymentIdElectronicCashbook' instead.", true)]
		public virtual decimal _au_payid { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_batchid')
		/// </summary>
		[Column("au_batchid")]
		[Display(Name = "Payment Batch ID")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PaymentBatchId { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_batchid')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PaymentBatchId' instead.", true)]
		public virtual decimal _au_batchid { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_refer')
		/// </summary>
		[Column("au_refer")]
		[Display(Name = "Transaction Ref.")]
		public virtual string TransactionReference { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_refer')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'TransactionReference' instead.", true)]
		public virtual string _au_refer { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_inputby')
		/// </summary>
		[Column("au_inputby")]
		[Display(Name = "Payment Input By")]
		public virtual string PaymentInputBy { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_inputby')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PaymentInputBy' instead.", true)]
		public virtual string _au_inputby { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_bic')
		/// </summary>
		[Column("au_bic")]
		[Display(Name = "BIC")]
		[OperaRegularExpression(@"^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
		public virtual string Bic { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_bic')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Bic' instead.", true)]
		public virtual string _au_bic { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_iban')
		/// </summary>
		[Column("au_iban")]
		[Display(Name = "IBAN")]
		[OperaRegularExpression(@"^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
		public virtual string Iban { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('au_iban')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Iban' instead.", true)]
		public virtual string _au_iban { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('datecreated')
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('datecreated')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('datemodified')
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('datemodified')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('state')
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		
		/// <summary>
		/// Get- or set the data value using the underlying dataset column name ('state')
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		
		/// <summary>
		/// Get- or set the data value within the context of the record status type enumerator. Values must align with RecordStatus application rules.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// The mapping is 1 for Active, 2 for Deleted and 3 for Transaction. Any other
				// stored value, such as the 0 of an instance built without defaults, reads as
				// UnknownType.
				if (this.RecordStatus == (short)1) return RecordStatusTypes.Active;
				if (this.RecordStatus == (short)2) return RecordStatusTypes.Deleted;
				if (this.RecordStatus == (short)3) return RecordStatusTypes.Transaction;
				return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted change the stored value. Assigning Transaction or
				// UnknownType leaves RecordStatus as it was, so a set followed by a get can return
				// a different value.
				if (value == RecordStatusTypes.Active)
        		{
            		this.RecordStatus = (short)1;
        		}
				if (value == RecordStatusTypes.Deleted)
        		{
            		this.RecordStatus = (short)2;
        		}
			}
		}
		
	}
}
