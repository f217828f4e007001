using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;



namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	[Table("wnoml")]
	    public class PayrollNominalTransfer : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	    {

        /// <summary>
        /// Must return the same name as the Table attribute and as GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "wnoml";
        }
        public static string GetDatabaseTableName()
        {
            return "wnoml";
        }

        /// <summary>
        /// Legacy nomen to Nominal Account of nominal ledger, created execupt existance
        /// Inverse property: N/A
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;
        /// <summary>
        /// The nominal ledger account that was intended to be posted against instead of the main cashbook.  The entries under the nominal ledger code are used to populate the net amount section of the nominal ledger via an automated posting procedure/process.  This cannot be blank
        /// Inverse property: N/A
        /// </summary>
        private NominalAccount __IntendedNominalAccount = null;
        private bool __FetchedIntendedNominalAccount = false;
        /// <summary>
        /// Established via field x9_50 NPROJECT
        /// Inverse property: N/A
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;

        /// <summary>
        /// Parameterless constructor for internal Entity Framework infrastructure
        /// </summary>
        public PayrollNominalTransfer()
        {
        }

        /// <summary>
        /// Constructor for explicit instantiation via a CompanyDatabase instance
        /// </summary>
        public PayrollNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// String columns start as empty strings rather than null, because TransferredEnum and
        /// TransferredDisplayText call Trim on Transferred. RecordStatus 1 maps to Active in
        /// RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            this.NominalAccountCode = "";
            this.CostCentreCode = "";
            this.Type = "";
            this.Reference = "";
            this.Comment = "";
            this.Transferred = "";
            this.CurrencyCode = "";
            this.SourceCompany = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.UniqueId = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Runs before the record is written. A related entity that was fetched or assigned is
        /// treated as the source of truth and overwrites the matching code columns. This means a
        /// code typed directly into NominalAccountCode is replaced on save by the loaded account's
        /// code.
        /// </summary>
        internal override void PreSave( CoreContext context )
        {
            //Update relational properties with newly saved model values (e.g. IMasterAccount.Account) 
            if(__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }
            if(__FetchedIntendedNominalAccount && __IntendedNominalAccount != null)
            {
                // The account and the cost centre are copied together because they form the key
                // used by the IntendedNominalAccount lookup. Copying only one would leave a pair
                // that no longer resolves.
                NominalAccountCode = __IntendedNominalAccount.NominalAccountCode;
                CostCentreCode = __IntendedNominalAccount.CostCentreCode;
            }
            if(__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }

        /// <summary>
        /// Sets a new ID to the RecordID field, replacing the previous ID.  Use with caution!
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }


        /// <summary>
        /// Starts a fluent copy, for example
        /// CopyRecord().ExceptFields(Fields.UniqueId).Into(other). Nothing is copied until Into or
        /// AsPayrollNominalTransfer is called.
        /// </summary>
        public PayrollNominalTransferCopyRecordRequest CopyRecord()
        {
            return new PayrollNominalTransferCopyRecordRequest(this);
        }

        public class PayrollNominalTransferCopyRecordRequest
        {
            private PayrollNominalTransfer ParentEntity { get; set; }
            /// <summary>
            /// Never assigned or read in this class.
            /// </summary>
            private PayrollNominalTransfer TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollNominalTransferCopyRecordRequest(PayrollNominalTransfer entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier include list rather than adding to it. The first
            /// argument makes the list non-empty, so after this call only the named fields are
            /// copied.
            /// </summary>
            public PayrollNominalTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each call replaces any earlier exclude list rather than adding to it.
            /// </summary>
            public PayrollNominalTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only if it is not excluded, and either no include list was given
            /// or the field is in that list. Exclusion wins over inclusion: a field named in both
            /// lists is not copied. RecordId, RecordCreationDate and RecordLastModifiedDate are
            /// never copied, so the target keeps its own identity and timestamps.
            /// </summary>
            public void Into(PayrollNominalTransfer template)
            {
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment))) template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces))) template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyMultiply))) template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue))) template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber))) template.JournalNumber = ParentEntity.JournalNumber;
                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalLedgerPostingDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerPostingDate))) template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany))) template.SourceCompany = ParentEntity.SourceCompany;
                if (!ExcludedFields.Contains(Fields.Transferred) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Transferred))) template.Transferred = ParentEntity.Transferred;
                if (!ExcludedFields.Contains(Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.UniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueId))) template.UniqueId = ParentEntity.UniqueId;
                if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

            public PayrollNominalTransfer AsPayrollNominalTransfer()
            {
                // With a context, the new record is created through CompanyDatabase without
                // default values but with a new RecordId. Without a context, the parameterless
                // constructor is used, so the copy has no new id and no defaults. Fields that are
                // not copied keep whatever the new instance already held.
                var result = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollNominalTransfer(false, true) : new PayrollNominalTransfer();
                Into(result);
                return result;
            }
        }

        public enum Fields
        {
            Comment,
            CostCentreCode,
            CurrencyCode,
            Date,
            ExchangeRate,
            ForeignCurrencyDecimalPlaces,
            ForeignCurrencyMultiply,
            ForeignValue,
            JournalNumber,
            NominalAccountCode,
            NominalDepartmentCode,
            NominalLedgerPostingDate,
            NominalProjectCode,
            RecordStatus,
            Reference,
            SourceCompany,
            Transferred,
            Type,
            UniqueId,
            Value,
        }

        /// <summary>
        /// Legacy nomen to Nominal Account of nominal ledger
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _wx_nacnt
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Nominal Account of nominal ledger, created execupt existance
        /// Database Column name [wx_nacnt] 
        /// </summary>
		[Column("wx_nacnt")]
        [Display(Name="Account")]
		public virtual string NominalAccountCode
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Cost Centre of nominal ledger
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _wx_ncntr
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Cost Centre of nominal ledger, created execupt existance
        /// Database Column name [wx_ncntr] 
        /// </summary>
		[Column("wx_ncntr")]
        [Display(Name="Cost Centre")]
		public virtual string CostCentreCode
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy value of def. Could be included in validation rules for consistency 
        /// Legacy validation rule states - len(trim('this._wx_type')) = 0) .or. ('this._wx_type' $ 'A,B,C,F,J,P,S,W')
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual string _wx_type
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy value of def. Could be included in validation rules for consistency 
        /// Database Column name [wx_type] 
        /// </summary>
		[Column("wx_type")]
        [Display(Name="Type")]
		public virtual string Type
		{
			get;
            set;
		}
		

        /// <summary>
        /// Directly copied from the 'date' field on the cashbook transaction The 'date' field for a journal is what is dispalyed for the default posting date when the user confirms.  This can obviously be changed by the user when confirming the journal 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _wx_date
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [wx_date] 
        /// </summary>
		[Column("wx_date")]
        [Display(Name="Date")]
		public virtual DateTime? Date
		{
			get;
            set;
		}
		

        /// <summary>
        /// Directly copied from the 'date' field on the cashbook transaction This field is subject to change because this will display the sum of any transactions identified by the users to be copied to the nominal ledger via the same process that processes the data stored in this table. 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _wx_value
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [wx_value] 
        /// </summary>
		[Column("wx_value")]
        [Display(Name="Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Value
		{
			get;
            set;
		}
		

        /// <summary>
        /// Directly copied from the 'reference' field on the cash book entry. 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _wx_tref
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [wx_tref] 
        /// </summary>
		[Column("wx_tref")]
        [Display(Name="Reference")]
		public virtual string Reference
		{
			get;
            set;
		}
		

        /// <summary>
        /// Directly copied from the 'comment' field on the cash book entry. 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comment' instead.", true)]
        public virtual string _wx_comment
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [wx_comment] 
        /// </summary>
		[Column("wx_comment")]
        [Display(Name="Comment")]
		public virtual string Comment
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Transferred
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Transferred' instead.", true)]
        public virtual string _wx_done
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Transferred, Legacy default of ''.
        /// Could be included in validation rules for consistency
        /// Legacy validation rule states - len(trim('this._wx_done')) = 0) .or. ('this._wx_done' $ 'Y, N')
        /// Directly copied from the 'date' field on the cashbook transaction This field is set to 'Y' when the export process has completed successfully.
        /// Database Column name [wx_done] 
        /// </summary>
		[Column("wx_done")]
        [Display(Name="Transferred")]
		public virtual string Transferred
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Currency
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _wx_fcurr
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Currency
        /// Directly copied from the 'foreign currency code' field on the cashbook transaction This is set to '' if there was no foreign currency elements.
        /// Database Column name [wx_fcurr] 
        /// </summary>
		[Column("wx_fcurr")]
        [Display(Name="Currency")]
		public virtual string CurrencyCode
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to ForeignValue
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _wx_fvalue
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Foreign Value
        /// Directly copied from the 'foreign value' field on the cashbook transaction This is zero if there was no foreign currency elements.
        /// Database Column name [wx_fvalue] 
        /// </summary>
		[Column("wx_fvalue")]
        [Display(Name="Foreign Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignValue
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to ExchangeRate
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _wx_fcrate
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Exchange Rate
        /// Directly copied from the '[wx_fcrate]' field on the cashbook transaction This is zero if there was no foreign currency elements.
        /// Database Column name [wx_fcrate] 
        /// </summary>
		[Column("wx_fcrate")]
        [Display(Name="Exchange Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ExchangeRate
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to ForeignCurrencyMultiply
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual bool _wx_fcmult
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to FC.Multiply
        /// Directly copied from the '[wx_fcmult]' field on the cashbook transaction
        /// Database Column name [wx_fcmult] 
        /// </summary>
		[Column("wx_fcmult")]
        [Display(Name="FC.Multiply")]
		public virtual bool ForeignCurrencyMultiply
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to ForeignCurrencyDecimalPlaces
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", true)]
        public virtual decimal _wx_fcdec
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to FC.Decimal Places
        /// Directly copied from the '[wx_fcdec]' field on the cashbook transaction This is zero if there was no foreign currency elements.
        /// Database Column name [wx_fcdec] 
        /// </summary>
		[Column("wx_fcdec")]
        [Display(Name="FC.Decimal Places")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCurrencyDecimalPlaces
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Source Company
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SourceCompany' instead.", true)]
        public virtual string _wx_srcco
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Source Company
        /// Directly copied from the 'source company' field on the cashbook transaction This is set to '' if there was no foreign currency elements.
        /// Database Column name [wx_srcco] 
        /// </summary>
		[Column("wx_srcco")]
        [Display(Name="Source Company")]
		public virtual string SourceCompany
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Nominal Project
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _wx_project
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Nominal Project
        /// Established via field x9_50 NPROJECT
        /// Database Column name [wx_project] 
        /// </summary>
		[Column("wx_project")]
        [Display(Name="Nominal Project")]
		public virtual string NominalProjectCode
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Nominal Department
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _wx_job
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Nominal Department
        /// Directly copied from the ‘job’ field on the cash book entry or invoices for the Sales, Purchase, and Stock combinations This can only be setup manually in this cashbook and this information will be posted to the nominal ledger as well as the main cash book
        /// Database Column name [wx_job] 
        /// </summary>
		[Column("wx_job")]
        [Display(Name="Nominal Department")]
		public virtual string NominalDepartmentCode
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Journal Number
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", true)]
        public virtual decimal _wx_jrnl
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Journal Number
        /// Directly copied from the 'journal number' field on the cashbook transaction This number is copied from the 'journal' field on the purchase ledger, sales etc.
        /// Database Column name [wx_jrnl] 
        /// </summary>
		[Column("wx_jrnl")]
        [Display(Name="Journal Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal JournalNumber
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to Unique ID
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", true)]
        public virtual string _wx_unique
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to Unique ID
        /// Directly copied from the 'unique' field on the cashbook transaction This will link back to the source cabhook transaction - to enable debugging this field could be compared to 'nacnt + ncntr' from the nominal ledger
        /// Database Column name [wx_unique] 
        /// </summary>
		[Column("wx_unique")]
        [Display(Name="Unique ID")]
		public virtual string UniqueId
		{
			get;
            set;
		}
		

        /// <summary>
        /// Legacy nomen to NL Posting Date
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", true)]
        public virtual DateTime? _wx_nlpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Legacy nomen to NL Posting Date
        /// This will store the actual posting date to the nominal ledger
        /// Database Column name [wx_nlpdate] 
        /// </summary>
		[Column("wx_nlpdate")]
        [Display(Name="NL Posting Date")]
		public virtual DateTime? NominalLedgerPostingDate
		{
			get;
            set;
		}
		

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [datecreated] 
        /// </summary>
		[Column("datecreated")]
        [Display(Name="Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
		public virtual DateTime RecordCreationDate
		{
			get;
            set;
		}
		

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [datemodified] 
        /// </summary>
		[Column("datemodified")]
        [Display(Name="Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
		public virtual DateTime RecordLastModifiedDate
		{
			get;
            set;
		}
		

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get;
            set;
        }

        /// <summary>
        /// Database Column name [state] 
        /// </summary>
		[Column("state")]
        [Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
		public virtual short RecordStatus
		{
			get;
            set;
		}
		

		/// <summary>
        /// Legacy nomen to Nominal Department
		/// Many to 'zero or one' relation (N-0..1).
		/// </summary>
        [NotMapped]
        [Display(Name="Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // The lookup runs only while nothing is cached and both ParentContext and
                // PayrollToNominalCompany are present. Without them the getter returns the cached
                // value, normally null, and stays unfetched, so a later read with a company
                // attached still queries.
                if(!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).PayrollToNominalCompany != null && __NominalDepartment == null)
                {
                    CompanyDatabase ThisContext = (CompanyDatabase)ParentContext;

                    if(ThisContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    			 // Departments are read from PayrollToNominalCompany, not from
                    			 // this entity's own context. The match is an exact comparison on
                    			 // NominalDepartmentCode.
                    			 __NominalDepartment = ((CompanyDatabase)ParentContext).PayrollToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
				// The fetched flag is set even when FirstOrDefault finds no match, so a code with
				// no department is looked up only once and later reads return null without another
				// query. Changing NominalDepartmentCode after the first read does not refresh this
				// property.
				__FetchedNominalDepartment = true;
			
                }

                return __NominalDepartment;
            }
            set
            {
				// A detached entity is attached as Unchanged so the context tracks it and PreSave
				// can later copy the new department's code. Attaching does not mark any column
				// modified.
				if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Detached) 
                { 
                    ParentContext.Entry(this).State = EntityState.Unchanged; 
                }
                // Setting the flag stops the getter from overwriting this assigned value with a
                // fresh lookup. It also makes PreSave copy from the assigned value.
                __FetchedNominalDepartment = true;
				__NominalDepartment = value;
            }
        }

		/// <summary>
        /// The nominal ledger account that was intended to be posted against instead of the main cashbook.  The entries under the nominal ledger code are used to populate the net amount section of the nominal ledger via an automated posting procedure/process.  This cannot be blank
		/// Many to 'zero or one' relation (N-0..1).
		/// </summary>
        [NotMapped]
        [Display(Name="Intended Nominal Account")]
        public virtual NominalAccount IntendedNominalAccount
        {
            get
            {
                if(!__FetchedIntendedNominalAccount && ParentContext != null && ((CompanyDatabase)ParentContext).PayrollToNominalCompany != null && __IntendedNominalAccount == null)
                {
                    CompanyDatabase ThisContext = (CompanyDatabase)ParentContext;

                    if(ThisContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    			 // An account is identified by the pair of account code and cost
                    			 // centre. Both must match, so a record with the right account but
                    			 // a different cost centre resolves to null.
                    			 __IntendedNominalAccount = ((CompanyDatabase)ParentContext).PayrollToNominalCompany.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == NominalAccountCode && p.CostCentreCode == CostCentreCode);
				// As with the department, a miss is cached as null and not retried. Editing
				// NominalAccountCode or CostCentreCode afterwards does not reload the account.
				__FetchedIntendedNominalAccount = true;
			
                }

                return __IntendedNominalAccount;
            }
            set
            {
				// A detached entity is attached as Unchanged, the same way the department setter
				// does it, so the assigned account is used when the record is saved.
				if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Detached) 
                { 
                    ParentContext.Entry(this).State = EntityState.Unchanged; 
                }
                __FetchedIntendedNominalAccount = true;
				__IntendedNominalAccount = value;
            }
        }

		/// <summary>
        /// Established via field x9_50 NPROJECT
		/// Many to 'zero or one' relation (N-0..1).
		/// </summary>
        [NotMapped]
        [Display(Name="Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                if(!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).PayrollToNominalCompany != null && __NominalProject == null)
                {
                    CompanyDatabase ThisContext = (CompanyDatabase)ParentContext;

                    if(ThisContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    			 __NominalProject = ((CompanyDatabase)ParentContext).PayrollToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
				// A miss is cached as null and not retried. Editing NominalProjectCode afterwards
				// does not reload the project.
				__FetchedNominalProject = true;
			
                }

                return __NominalProject;
            }
            set
            {
				// A detached entity is attached as Unchanged, the same way the other relation
				// setters do it.
				if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Detached) 
                { 
                    ParentContext.Entry(this).State = EntityState.Unchanged; 
                }
                __FetchedNominalProject = true;
				__NominalProject = value;
            }
        }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored state to a status: 1 gives Active, 2 gives Deleted, 3 gives
            // Transaction, and any other value gives UnknownType.
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;

                if (RecordStatus == active) return RecordStatusTypes.Active;
                if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }



        [Computed]
        [NotMapped]
        [Display(Name = "Type")]
        public PayrollNominalTransferTypeEnums TypeEnum
        {
            // The comparison is exact and case-sensitive, with no trimming. A lowercase "a" or a
            // padded "A " gives Unknown, and an empty Type also gives Unknown.
            get
            {

                if (Type == "A") return PayrollNominalTransferTypeEnums.CashBook;
                if (Type == "B") return PayrollNominalTransferTypeEnums.BroughtForward;
                if (Type == "C") return PayrollNominalTransferTypeEnums.Stock;
                if (Type == "F") return PayrollNominalTransferTypeEnums.Asset;
                if (Type == "J") return PayrollNominalTransferTypeEnums.Journal;
                if (Type == "P") return PayrollNominalTransferTypeEnums.Purchase;
                if (Type == "S") return PayrollNominalTransferTypeEnums.Sales;
                if (Type == "W") return PayrollNominalTransferTypeEnums.Payroll;

                return PayrollNominalTransferTypeEnums.Unknown;
            }
            // Assigning Unknown matches no case, so Type is left unchanged.
            set
            {
                switch (value)
                {
                    case PayrollNominalTransferTypeEnums.CashBook: Type = "A"; break;
                    case PayrollNominalTransferTypeEnums.BroughtForward: Type = "B"; break;
                    case PayrollNominalTransferTypeEnums.Stock: Type = "C"; break;
                    case PayrollNominalTransferTypeEnums.Asset: Type = "F"; break;
                    case PayrollNominalTransferTypeEnums.Journal: Type = "J"; break;
                    case PayrollNominalTransferTypeEnums.Purchase: Type = "P"; break;
                    case PayrollNominalTransferTypeEnums.Sales: Type = "S"; break;
                    case PayrollNominalTransferTypeEnums.Payroll: Type = "W"; break;

                }
            }
        }


        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            // The labels differ from the enum names: "A" shows as "CashB" and "P" shows as
            // "Purch". An unrecognised code shows as an empty string.
            get
            {

                if (Type == "A") return "CashB";
                if (Type == "B") return "Brought Forward";
                if (Type == "C") return "Stock";
                if (Type == "F") return "Asset";
                if (Type == "J") return "Journal";
                if (Type == "P") return "Purch";
                if (Type == "S") return "Sales";
                if (Type == "W") return "Payroll";

                return "";
            }       
        }
        [Computed]
        [NotMapped]
        [Display(Name = "Transferred")]
        public PayrollNominalTransferTransferredEnums TransferredEnum
        {
            // Transferred is trimmed before comparing, so " Y " gives Yes. Empty and "N" are kept
            // apart as the members no and No, so round-tripping through the enum preserves which
            // of the two was stored.
            get
            {

                if (Transferred.Trim() == "") return PayrollNominalTransferTransferredEnums.no;
                if (Transferred.Trim() == "N") return PayrollNominalTransferTransferredEnums.No;
                if (Transferred.Trim() == "Y") return PayrollNominalTransferTransferredEnums.Yes;

                return PayrollNominalTransferTransferredEnums.Unknown;
            }
            // Assigning Unknown leaves Transferred unchanged.
            set
            {
                switch (value)
                {
                    case PayrollNominalTransferTransferredEnums.no: Transferred = ""; break;
                    case PayrollNominalTransferTransferredEnums.No: Transferred = "N"; break;
                    case PayrollNominalTransferTransferredEnums.Yes: Transferred = "Y"; break;

                }
            }
        }


        [Computed]
        [Display(Name = "Transferred")]
        public virtual string TransferredDisplayText
        {
            // Empty and "N" both display as "No", even though TransferredEnum distinguishes them.
            // Any other value displays as an empty string.
            get
            {

                if (Transferred.Trim() == "") return "No";
                if (Transferred.Trim() == "N") return "No";
                if (Transferred.Trim() == "Y") return "Yes";

                return "";
            }       
        }


	}
}
