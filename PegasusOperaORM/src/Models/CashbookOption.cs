/*
 * Maps one row of the aparm table onto a CashbookOption entity and builds full or partial copies
 * of it. The constructor that takes a context stores that context, then optionally fills defaults
 * and then a new record id. Each column is a virtual auto-property paired with an unmapped alias
 * under the raw column name; any use of an alias fails the build and names the property to use
 * instead. RecordStatusType turns the numeric RecordStatus into an enum and back. CopyRecord
 * returns a builder: WithFields and ExceptFields choose the columns, then Into or AsCashbookOption
 * assigns the chosen values from this record onto another.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.CompilerServices;
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name in this attribute must stay equal to the literal returned by GetTableName and
    /// GetDatabaseTableName. The attribute names the table for the mapper, and the two methods give
    /// the same name to code that asks for it at runtime.
    /// </summary>
    [Table("aparm")]
    public class CashbookOption : CoreModelClass
    {
        /// <summary>
        /// The override lets code that holds only the base type find this entity's table. It
        /// returns the same literal as the static method below, so both paths agree.
        /// </summary>
        public override string GetTableName()
        {
            return "aparm";
        }

        /// <summary>
        /// Static twin of GetTableName, for callers that have no instance to call the override on.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "aparm";
        }

        // Parameterless constructor
        public CashbookOption() : base()
        {

        }

        // Constructor with database connection
        public CashbookOption(
            CompanyDatabase parentContext,
            bool setDefaultValues,
            bool setRecordNewId)
        {
            // The context is kept even when both flags are false. AsCashbookOption later checks it
            // to decide whether a copy is created through the context or with the parameterless
            // constructor.
            ParentContext = parentContext;

            // The two flags are independent. SetDefaultValues never touches RecordId, and
            // SetNewRecordId sets nothing else. For example, (context, true, false) gives a filled
            // record with no new id, and (context, false, true) gives an id with every column left
            // unset.
            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Sets properties to their defaults
        /// </summary>
        public void SetDefaultValues()
        {
            // Every mapped string column is set to an empty string here, so a record built with
            // setDefaultValues true has no null strings. The decimal columns such as
            // RetainTransactions and SepaIdType are not set here, and neither are most bool
            // columns.
            BacsSoftware = "";
            NextRecurringEntry = "";
            BacsVolIdIrish = "";
            BacsAuthIdIrish = "";
            BacsPaymentReference = "";
            AdditionalBacsSys = "";
            SepaPaymentReference = "";
            AdditionalSepaPaymentReference = "";
            SepaInitId = "";
            AdditionalSepaInitId = "";
            // These two bools are the only ones this method sets, and both are set to true.
            // SpecifyBatchBook, PrintPostings and the other bool columns are not assigned.
            BatchBookType = true;
            AdditionalSepaBatchType = true;
            SepaCategoryPurpCode = "";
            AdditionalSepaCategoryPurp = "";
            SepaTestSetting = "";
            AdditionalSepaTestSetting = "";

            // Both dates come from separate calls to the base Now helper. RecordStatus 1 is the
            // code that the RecordStatusType getter reports as Active, so a defaulted record reads
            // as active.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Gives the record a key from the base NewId helper. Calling it again replaces the key, so
        /// call it once for a new row, before the record is stored.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Makes a duplicate of this cashbook option instance
        /// </summary>
        public CashbookOptionCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this instance, not a snapshot, so values are read
            // only when Into runs. A change made to this record between CopyRecord and Into is the
            // value that gets copied.
            return new CashbookOptionCopyRecordRequest(this);
        }




        /// <summary>   
        /// Print Postings
        /// Table Column Name: ap_prnpost
        /// Max Length: 1        
        /// </summary>
        [Column("ap_prnpost")]
        [Display(Name = "Print Postings" )] 
        public virtual bool PrintPostings { get; set; } 

        /// <summary>
        /// The alias keeps the raw column name only as a build-time signpost. Because Obsolete has
        /// its error flag set to true, any use fails to compile with a message naming
        /// PrintPostings. NotMapped keeps the alias out of the column mapping, so it never holds
        /// row data. Every underscore alias below follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(PrintPostings) + "' instead.", true)]
        public virtual bool _ap_prnpost { get; set; }




        /// <summary>   
        /// BACS Software abbreviation
        /// Table Column Name: ap_bacs
        /// Max Length: 3        
        /// </summary>
        [Column("ap_bacs")]
        [Display(Name = "BACS Software" )] 
        public virtual string BacsSoftware { get; set; } 

        /// <summary>
        /// The alias has its own auto-property storage, separate from BacsSoftware. A value written
        /// here would not reach the column even if the build allowed it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(BacsSoftware) + "' instead.", true)]
        public virtual string _ap_bacs { get; set; }




        /// <summary>   
        /// Next recurring entry code
        /// Table Column Name: ap_nextrec
        /// Max Length: 4        
        /// </summary>
        [Column("ap_nextrec")]
        [Display(Name = "Next Recurring Entry" )] 
        public virtual string NextRecurringEntry { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(NextRecurringEntry) + "' instead.", true)]
        public virtual string _ap_nextrec { get; set; }




        /// <summary>   
        /// Delete comp. reconcils. after this
        /// no. of months
        /// Table Column Name: ap_keeptrn
        /// Max Length: 2        
        /// </summary>
        [Column("ap_keeptrn")]
        [Display(Name = "Retain Transactions" )] 
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetainTransactions { get; set; } 

        /// <summary>
        /// The Range on RetainTransactions matches its two-character width. Under data-annotation
        /// validation, -9 through 99 pass and 100 or -10 fail with the shared message. The zero the
        /// property starts with is inside the range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(RetainTransactions) + "' instead.", true)]
        public virtual decimal _ap_keeptrn { get; set; }




        /// <summary>   
        /// Maximum no. of months to retain balanced
        /// transactions for
        /// Table Column Name: ap_bkbal
        /// Max Length: 3        
        /// </summary>
        [Column("ap_bkbal")]
        [Display(Name = "Retain Bal's (Mths)" )] 
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetainBalsMths { get; set; } 

        /// <summary>
        /// The three-character retention columns widen the bounds to -99 through 999, so 999 passes
        /// and 1000 fails. RetainPaymsMths, RetainStatsMths and RetainALogMths use the same bounds
        /// and are checked the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(RetainBalsMths) + "' instead.", true)]
        public virtual decimal _ap_bkbal { get; set; }




        /// <summary>   
        /// Maximum no. of months to retain outstanding
        /// payments for
        /// Table Column Name: ap_outpy
        /// Max Length: 3        
        /// </summary>
        [Column("ap_outpy")]
        [Display(Name = "Retain Paym's (Mths)" )] 
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetainPaymsMths { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(RetainPaymsMths) + "' instead.", true)]
        public virtual decimal _ap_outpy { get; set; }




        /// <summary>   
        /// Maximum no. of months to retain statements
        /// for
        /// Table Column Name: ap_stent
        /// Max Length: 3        
        /// </summary>
        [Column("ap_stent")]
        [Display(Name = "Retain Stat's (Mths)" )] 
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetainStatsMths { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(RetainStatsMths) + "' instead.", true)]
        public virtual decimal _ap_stent { get; set; }




        /// <summary>   
        /// Maximum no. of months to retain entries in
        /// the audit log for
        /// Table Column Name: ap_alog
        /// Max Length: 3        
        /// </summary>
        [Column("ap_alog")]
        [Display(Name = "Retain A. Log (Mths)" )] 
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RetainALogMths { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(RetainALogMths) + "' instead.", true)]
        public virtual decimal _ap_alog { get; set; }




        /// <summary>   
        /// BACS Vol Irish Id
        /// Table Column Name: ap_bcvolid
        /// Max Length: 9        
        /// </summary>
        [Column("ap_bcvolid")]
        [Display(Name = "BACS Vol. ID (Irish)" )] 
        public virtual string BacsVolIdIrish { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(BacsVolIdIrish) + "' instead.", true)]
        public virtual string _ap_bcvolid { get; set; }




        /// <summary>   
        /// BACS Auth Irish Id
        /// Table Column Name: ap_bcautid
        /// Max Length: 9        
        /// </summary>
        [Column("ap_bcautid")]
        [Display(Name = "BACS Auth.Id (Irish)" )] 
        public virtual string BacsAuthIdIrish { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(BacsAuthIdIrish) + "' instead.", true)]
        public virtual string _ap_bcautid { get; set; }




        /// <summary>   
        /// BACS Payment Reference
        /// Table Column Name: ap_bacsref
        /// Max Length: 16        
        /// </summary>
        [Column("ap_bacsref")]
        [Display(Name = "BACS Payment Reference" )] 
        public virtual string BacsPaymentReference { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(BacsPaymentReference) + "' instead.", true)]
        public virtual string _ap_bacsref { get; set; }




        /// <summary>   
        /// Additional BACS Sys.
        /// Table Column Name: ap_bacsa
        /// Max Length: 150        
        /// </summary>
        [Column("ap_bacsa")]
        [Display(Name = "Add. BACS Sys." )] 
        public virtual string AdditionalBacsSys { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalBacsSys) + "' instead.", true)]
        public virtual string _ap_bacsa { get; set; }




        /// <summary>   
        /// SEPA Payment Reference
        /// Table Column Name: ap_bpyref
        /// Max Length: 35        
        /// </summary>
        [Column("ap_bpyref")]
        [Display(Name = "SEPA Pay. Ref." )] 
        public virtual string SepaPaymentReference { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaPaymentReference) + "' instead.", true)]
        public virtual string _ap_bpyref { get; set; }




        /// <summary>   
        /// Additional SEPA/BACS Authorisers details
        /// Table Column Name: ap_bpyrefa
        /// Max Length: 150        
        /// </summary>
        [Column("ap_bpyrefa")]
        [Display(Name = "Add. SEPA Pay. Ref." )] 
        public virtual string AdditionalSepaPaymentReference { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaPaymentReference) + "' instead.", true)]
        public virtual string _ap_bpyrefa { get; set; }




        /// <summary>   
        /// SEPA Init. ID
        /// Table Column Name: ap_bintid
        /// Max Length: 35        
        /// </summary>
        [Column("ap_bintid")]
        [Display(Name = "SEPA Init. ID" )] 
        public virtual string SepaInitId { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaInitId) + "' instead.", true)]
        public virtual string _ap_bintid { get; set; }




        /// <summary>   
        /// Additional SEPA Init. ID
        /// Table Column Name: ap_bintida
        /// Max Length: 35        
        /// </summary>
        [Column("ap_bintida")]
        [Display(Name = "Add. SEPA Init. ID" )] 
        public virtual string AdditionalSepaInitId { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaInitId) + "' instead.", true)]
        public virtual string _ap_bintida { get; set; }




        /// <summary>   
        /// SEPA ID Type
        /// Table Column Name: ap_bidt
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bidt")]
        [Display(Name = "SEPA ID Type" )] 
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SepaIdType { get; set; } 

        /// <summary>
        /// SepaIdType and AdditionalSepaIdType each accept one digit, 0 through 9. SetDefaultValues
        /// leaves both unset, and their decimal default of zero is inside the range.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaIdType) + "' instead.", true)]
        public virtual decimal _ap_bidt { get; set; }




        /// <summary>   
        /// Additional SEPA ID Type
        /// Table Column Name: ap_bidta
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bidta")]
        [Display(Name = "Add. SEPA ID Type" )] 
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdditionalSepaIdType { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaIdType) + "' instead.", true)]
        public virtual decimal _ap_bidta { get; set; }




        /// <summary>   
        /// Specify Batch Book.
        /// Table Column Name: ap_bbtch
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bbtch")]
        [Display(Name = "Specify Batch Book." )] 
        public virtual bool SpecifyBatchBook { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SpecifyBatchBook) + "' instead.", true)]
        public virtual bool _ap_bbtch { get; set; }




        /// <summary>   
        /// Batch Book. Type (T=Test,L=Live)
        /// Table Column Name: ap_bbtcht
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bbtcht")]
        [Display(Name = "Batch Book. Type" )] 
        public virtual bool BatchBookType { get; set; } 

        /// <summary>
        /// BatchBookType is one of the two bools that SetDefaultValues sets to true, so a defaulted
        /// record starts with it set while SpecifyBatchBook stays false.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(BatchBookType) + "' instead.", true)]
        public virtual bool _ap_bbtcht { get; set; }




        /// <summary>   
        /// Additional Specify Batch Book.
        /// Table Column Name: ap_bbtcha
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bbtcha")]
        [Display(Name = "Add. Spec. Batch Book." )] 
        public virtual bool AdditionalSpecBatchBook { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSpecBatchBook) + "' instead.", true)]
        public virtual bool _ap_bbtcha { get; set; }




        /// <summary>   
        /// Additional SEPA Batch Type (T=Test,L=Live)
        /// Table Column Name: ap_bbtchta
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bbtchta")]
        [Display(Name = "Add. SEPA Batch Type" )] 
        public virtual bool AdditionalSepaBatchType { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaBatchType) + "' instead.", true)]
        public virtual bool _ap_bbtchta { get; set; }




        /// <summary>   
        /// Specify Payment Priority.
        /// Table Column Name: ap_bprty
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bprty")]
        [Display(Name = "Specify Pay Priority." )] 
        public virtual bool SpecifyPayPriority { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SpecifyPayPriority) + "' instead.", true)]
        public virtual bool _ap_bprty { get; set; }




        /// <summary>   
        /// SEPA Payment Priority Type (T=Test,L=Live)
        /// Table Column Name: ap_bprtyt
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bprtyt")]
        [Display(Name = "SEPA Pay. Priority Type" )] 
        public virtual bool SepaPaymentPriorityType { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaPaymentPriorityType) + "' instead.", true)]
        public virtual bool _ap_bprtyt { get; set; }




        /// <summary>   
        /// Additional Specify Payment Priority.
        /// Table Column Name: ap_bprtya
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bprtya")]
        [Display(Name = "Add. Spec. Pay Priority." )] 
        public virtual bool AdditionalSpecPayPriority { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSpecPayPriority) + "' instead.", true)]
        public virtual bool _ap_bprtya { get; set; }




        /// <summary>   
        /// Additional SEPA Payment Priority Type (T=Test,L=Live)
        /// Table Column Name: ap_bprtyta
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bprtyta")]
        [Display(Name = "Add SEPA Priority Type" )] 
        public virtual bool AddSepaPriorityType { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AddSepaPriorityType) + "' instead.", true)]
        public virtual bool _ap_bprtyta { get; set; }




        /// <summary>   
        /// Specify Category Purpose.
        /// Table Column Name: ap_bcatp
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bcatp")]
        [Display(Name = "Specify Cat. Purp." )] 
        public virtual bool SpecifyCategoryPurp { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SpecifyCategoryPurp) + "' instead.", true)]
        public virtual bool _ap_bcatp { get; set; }




        /// <summary>   
        /// SEPA Category Purpose Code
        /// Table Column Name: ap_bcatpc
        /// Max Length: 4        
        /// </summary>
        [Column("ap_bcatpc")]
        [Display(Name = "SEPA Cat. Purp. Code" )] 
        public virtual string SepaCategoryPurpCode { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaCategoryPurpCode) + "' instead.", true)]
        public virtual string _ap_bcatpc { get; set; }




        /// <summary>   
        /// Additional Specify Category Purpose.
        /// Table Column Name: ap_bcatpa
        /// Max Length: 1        
        /// </summary>
        [Column("ap_bcatpa")]
        [Display(Name = "Add. Spec. Cat. Purp." )] 
        public virtual bool AdditionalSpecCategoryPurp { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSpecCategoryPurp) + "' instead.", true)]
        public virtual bool _ap_bcatpa { get; set; }




        /// <summary>   
        /// Additional SEPA Category Purpose Code
        /// Table Column Name: ap_bcatpca
        /// Max Length: 4        
        /// </summary>
        [Column("ap_bcatpca")]
        [Display(Name = "Add. SEPA Cat. Purp." )] 
        public virtual string AdditionalSepaCategoryPurp { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaCategoryPurp) + "' instead.", true)]
        public virtual string _ap_bcatpca { get; set; }




        /// <summary>   
        /// SEPA Live/Test Setting
        /// Table Column Name: ap_btest
        /// Max Length: 1        
        /// </summary>
        [Column("ap_btest")]
        [Display(Name = "SEPA Test Setting" )] 
        public virtual string SepaTestSetting { get; set; } 

        /// <summary>
        /// SepaTestSetting and its Additional twin are one-character strings, not bools, unlike the
        /// test-file indicators below. SetDefaultValues sets both to an empty string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaTestSetting) + "' instead.", true)]
        public virtual string _ap_btest { get; set; }




        /// <summary>   
        /// Additional SEPA Live/Test Setting
        /// Table Column Name: ap_btesta
        /// Max Length: 1        
        /// </summary>
        [Column("ap_btesta")]
        [Display(Name = "Add. SEPA Test Setting" )] 
        public virtual string AdditionalSepaTestSetting { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaTestSetting) + "' instead.", true)]
        public virtual string _ap_btesta { get; set; }




        /// <summary>   
        /// SEPA Test File Indicator
        /// Table Column Name: ap_btfile
        /// Max Length: 1        
        /// </summary>
        [Column("ap_btfile")]
        [Display(Name = "SEPA Test File Ind." )] 
        public virtual bool SepaTestFileIndicator { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(SepaTestFileIndicator) + "' instead.", true)]
        public virtual bool _ap_btfile { get; set; }




        /// <summary>   
        /// Additional SEPA Test File Indicator
        /// Table Column Name: ap_btfilea
        /// Max Length: 1        
        /// </summary>
        [Column("ap_btfilea")]
        [Display(Name = "Add. SEPA Test File Ind." )] 
        public virtual bool AdditionalSepaTestFileIndicator { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(AdditionalSepaTestFileIndicator) + "' instead.", true)]
        public virtual bool _ap_btfilea { get; set; }




        /// <summary>   
        /// Date created
        /// Table Column Name: datecreated
        /// Max Length: 8        
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created" )] 
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } 

        /// <summary>
        /// The two dates and the state column carry the required-check attribute with a data type.
        /// SetDefaultValues fills all three, so a record built with setDefaultValues true already
        /// has them before it is validated.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(RecordCreationDate) + "' instead.", true)]
        public virtual DateTime _datecreated { get; set; }




        /// <summary>   
        /// Date last modified
        /// Table Column Name: datemodified
        /// Max Length: 8        
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified" )] 
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } 

        [NotMapped]
        [Obsolete("Use property '"+ nameof(RecordLastModifiedDate) + "' instead.", true)]
        public virtual DateTime _datemodified { get; set; }




        /// <summary>   
        /// State of record (0=private, 1=normal, 2=deleted, 3=transaction record)
        /// Table Column Name: state
        /// Max Length: 2        
        /// </summary>
        [Column("state")]
        [Display(Name = "State" )] 
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; } 

        /// <summary>
        /// The state column holds a raw numeric code, and RecordStatusType below is its enum view.
        /// CopyRecord can copy it through Fields.RecordStatus. The two dates have no Fields member,
        /// so no copy ever carries them.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '"+ nameof(RecordStatus) + "' instead.", true)]
        public virtual short _state { get; set; }




        /// <summary>
        /// Type of record state
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Compares against literal codes: 1 gives Active, 2 Deleted and 3 Transaction. Any
            // other value gives UnknownType, including 0, which the column note lists as private,
            // and any negative value.
            get
            {
                // Local
                short ActiveValue = 1;
                short DeletedValue = 2;
                short TransactionValue = 3;

                // Get state
                if (RecordStatus == ActiveValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == DeletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == TransactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write to RecordStatus, and any other enum value leaves it
            // unchanged. For example, if RecordStatus is 1 and Transaction is assigned, the
            // property still reads back as Active.
            set
            {
                // Set state
                switch (value)
                {
                    // These codes must match the getter's literals: a record set to Deleted stores
                    // 2 and then reads back as Deleted.
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }


        /// <summary>
        /// Class used to help with copying an existing cashbook option
        /// </summary>
        public class CashbookOptionCopyRecordRequest
        {
            /// <summary>
            /// This is the source of the copy. Into reads from this record and writes to the record
            /// passed in, even though that parameter is named template.
            /// </summary>
            private CashbookOption ParentEntity { get; set; }
            private CashbookOption TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every field in Fields is copied. A non-empty list limits
            /// the copy to its members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusion wins over inclusion: a field named in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Request constructor
            /// </summary>
            /// <param name="entity"></param>
            public CashbookOptionCopyRecordRequest(CashbookOption entity)
            {
                // Local
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies the fields to copy from the template
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CashbookOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Local
                IncludedFields = fields.ToList();
                // The list is replaced, not extended, so a second WithFields call drops the fields
                // named in the first. The required first argument ensures the list is never empty
                // after this call. A field named twice only makes Contains succeed again.
                IncludedFields.Add(field);

                // Builder pattern
                return this;
            }

            /// <summary>
            /// Specifies the fields to exclude from being copied from the template
            /// </summary>
            /// <param name="fields"></param>
            /// <returns></returns>
            public CashbookOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Local
                ExcludedFields = fields.ToList();
                // Also replaces any earlier exclusions. ExceptFields used alone, without
                // WithFields, copies every field except the ones named here, because the include
                // list stays empty.
                ExcludedFields.Add(field);

                // Builder pattern
                return this;
            }

            /// <summary>
            /// Copies the template into the destination cashbook option
            /// </summary>
            /// <param name="template">Destination to copy into</param>
            public void Into(CashbookOption template)
            {
                // Each block applies one rule to one field: the field is copied if it is not
                // excluded and either no include list was given or the list contains it. For
                // example, WithFields(BacsSoftware, SepaInitId).ExceptFields(SepaInitId) copies
                // only BacsSoftware. A null argument or a null ParentEntity throws
                // NullReferenceException at the first field that is copied.
                if ((ExcludedFields.Contains(Fields.AdditionalBacsSys) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalBacsSys) == true)))
                    template.AdditionalBacsSys = ParentEntity.AdditionalBacsSys;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaBatchType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaBatchType) == true)))
                    template.AdditionalSepaBatchType = ParentEntity.AdditionalSepaBatchType;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaCategoryPurp) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaCategoryPurp) == true)))
                    template.AdditionalSepaCategoryPurp = ParentEntity.AdditionalSepaCategoryPurp;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaIdType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaIdType) == true)))
                    template.AdditionalSepaIdType = ParentEntity.AdditionalSepaIdType;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaInitId) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaInitId) == true)))
                    template.AdditionalSepaInitId = ParentEntity.AdditionalSepaInitId;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaPaymentReference) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaPaymentReference) == true)))
                    template.AdditionalSepaPaymentReference = ParentEntity.AdditionalSepaPaymentReference;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaTestFileIndicator) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaTestFileIndicator) == true)))
                    template.AdditionalSepaTestFileIndicator = ParentEntity.AdditionalSepaTestFileIndicator;

                if ((ExcludedFields.Contains(Fields.AdditionalSepaTestSetting) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSepaTestSetting) == true)))
                    template.AdditionalSepaTestSetting = ParentEntity.AdditionalSepaTestSetting;

                if ((ExcludedFields.Contains(Fields.AdditionalSpecBatchBook) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSpecBatchBook) == true)))
                    template.AdditionalSpecBatchBook = ParentEntity.AdditionalSpecBatchBook;

                if ((ExcludedFields.Contains(Fields.AdditionalSpecCategoryPurp) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSpecCategoryPurp) == true)))
                    template.AdditionalSpecCategoryPurp = ParentEntity.AdditionalSpecCategoryPurp;

                if ((ExcludedFields.Contains(Fields.AdditionalSpecPayPriority) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AdditionalSpecPayPriority) == true)))
                    template.AdditionalSpecPayPriority = ParentEntity.AdditionalSpecPayPriority;

                if ((ExcludedFields.Contains(Fields.AddSepaPriorityType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.AddSepaPriorityType) == true)))
                    template.AddSepaPriorityType = ParentEntity.AddSepaPriorityType;

                if ((ExcludedFields.Contains(Fields.BacsAuthIdIrish) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BacsAuthIdIrish) == true)))
                    template.BacsAuthIdIrish = ParentEntity.BacsAuthIdIrish;

                if ((ExcludedFields.Contains(Fields.BacsPaymentReference) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BacsPaymentReference) == true)))
                    template.BacsPaymentReference = ParentEntity.BacsPaymentReference;

                if ((ExcludedFields.Contains(Fields.BacsSoftware) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BacsSoftware) == true)))
                    template.BacsSoftware = ParentEntity.BacsSoftware;

                if ((ExcludedFields.Contains(Fields.BacsVolIdIrish) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BacsVolIdIrish) == true)))
                    template.BacsVolIdIrish = ParentEntity.BacsVolIdIrish;

                if ((ExcludedFields.Contains(Fields.BatchBookType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.BatchBookType) == true)))
                    template.BatchBookType = ParentEntity.BatchBookType;

                if ((ExcludedFields.Contains(Fields.NextRecurringEntry) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.NextRecurringEntry) == true)))
                    template.NextRecurringEntry = ParentEntity.NextRecurringEntry;

                if ((ExcludedFields.Contains(Fields.PrintPostings) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.PrintPostings) == true)))
                    template.PrintPostings = ParentEntity.PrintPostings;

                // RecordStatus is copied like any other field. A copy taken from a record with
                // state 2 is therefore stored as deleted too, unless Fields.RecordStatus is
                // excluded or left out of a non-empty include list.
                if ((ExcludedFields.Contains(Fields.RecordStatus) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus) == true)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if ((ExcludedFields.Contains(Fields.RetainALogMths) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RetainALogMths) == true)))
                    template.RetainALogMths = ParentEntity.RetainALogMths;

                if ((ExcludedFields.Contains(Fields.RetainBalsMths) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RetainBalsMths) == true)))
                    template.RetainBalsMths = ParentEntity.RetainBalsMths;

                if ((ExcludedFields.Contains(Fields.RetainPaymsMths) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RetainPaymsMths) == true)))
                    template.RetainPaymsMths = ParentEntity.RetainPaymsMths;

                if ((ExcludedFields.Contains(Fields.RetainStatsMths) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RetainStatsMths) == true)))
                    template.RetainStatsMths = ParentEntity.RetainStatsMths;

                if ((ExcludedFields.Contains(Fields.RetainTransactions) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RetainTransactions) == true)))
                    template.RetainTransactions = ParentEntity.RetainTransactions;

                if ((ExcludedFields.Contains(Fields.SepaCategoryPurpCode) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaCategoryPurpCode) == true)))
                    template.SepaCategoryPurpCode = ParentEntity.SepaCategoryPurpCode;

                if ((ExcludedFields.Contains(Fields.SepaIdType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaIdType) == true)))
                    template.SepaIdType = ParentEntity.SepaIdType;

                if ((ExcludedFields.Contains(Fields.SepaInitId) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaInitId) == true)))
                    template.SepaInitId = ParentEntity.SepaInitId;

                if ((ExcludedFields.Contains(Fields.SepaPaymentPriorityType) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaPaymentPriorityType) == true)))
                    template.SepaPaymentPriorityType = ParentEntity.SepaPaymentPriorityType;

                if ((ExcludedFields.Contains(Fields.SepaPaymentReference) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaPaymentReference) == true)))
                    template.SepaPaymentReference = ParentEntity.SepaPaymentReference;

                if ((ExcludedFields.Contains(Fields.SepaTestFileIndicator) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaTestFileIndicator) == true)))
                    template.SepaTestFileIndicator = ParentEntity.SepaTestFileIndicator;

                if ((ExcludedFields.Contains(Fields.SepaTestSetting) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SepaTestSetting) == true)))
                    template.SepaTestSetting = ParentEntity.SepaTestSetting;

                if ((ExcludedFields.Contains(Fields.SpecifyBatchBook) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SpecifyBatchBook) == true)))
                    template.SpecifyBatchBook = ParentEntity.SpecifyBatchBook;

                if ((ExcludedFields.Contains(Fields.SpecifyCategoryPurp) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SpecifyCategoryPurp) == true)))
                    template.SpecifyCategoryPurp = ParentEntity.SpecifyCategoryPurp;

                // RecordId, both dates and ParentContext are never assigned here, so the
                // destination keeps its own values for them.
                if ((ExcludedFields.Contains(Fields.SpecifyPayPriority) == false) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SpecifyPayPriority) == true)))
                    template.SpecifyPayPriority = ParentEntity.SpecifyPayPriority;
            }


            /// <summary>
            /// Copies the template into a destination cashbook option and returns it
            /// </summary>
            public CashbookOption AsCashbookOption()
            {
                // Local
                CashbookOption request;
                // With a context, the new record comes from the context's GetNewCashbookOption,
                // and the cast throws InvalidCastException if the context is some other type.
                // Without a context, the parameterless constructor is used and SetDefaultValues is
                // not called. In that case nothing here fills the fields that the copy skips.
                if (ParentEntity.ParentContext != null)
                    request = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookOption(false, true);
                else
                    request = new CashbookOption();

                // Copy the fields
                Into(request);

                // Return
                return request;
            }
        }

        //
        // Summary:
        //     Specifies the available field names for the 'CashbookOption' class
        // 
        public enum Fields
        {
            /// <summary>
            /// There is one member for each copyable column, in the same alphabetical order as the
            /// checks in Into. A new column is copied only if it gets both a member here and a
            /// matching check there.
            /// </summary>
            AdditionalBacsSys,
            AdditionalSepaBatchType,
            AdditionalSepaCategoryPurp,
            AdditionalSepaIdType,
            AdditionalSepaInitId,
            AdditionalSepaPaymentReference,
            AdditionalSepaTestFileIndicator,
            AdditionalSepaTestSetting,
            AdditionalSpecBatchBook,
            AdditionalSpecCategoryPurp,
            AdditionalSpecPayPriority,
            AddSepaPriorityType,
            BacsAuthIdIrish,
            BacsPaymentReference,
            BacsSoftware,
            BacsVolIdIrish,
            BatchBookType,
            NextRecurringEntry,
            PrintPostings,
            /// <summary>
            /// RecordStatus is listed here so that callers can include or exclude the state in a
            /// copy, just like the settings columns.
            /// </summary>
            RecordStatus,
            RetainALogMths,
            RetainBalsMths,
            RetainPaymsMths,
            RetainStatsMths,
            RetainTransactions,
            SepaCategoryPurpCode,
            SepaIdType,
            SepaInitId,
            SepaPaymentPriorityType,
            SepaPaymentReference,
            SepaTestFileIndicator,
            SepaTestSetting,
            SpecifyBatchBook,
            SpecifyCategoryPurp,
            /// <summary>
            /// Each member's numeric value depends on its position. Inserting a member in
            /// alphabetical order shifts the values of those after it, while appending at the end
            /// keeps existing values.
            /// </summary>
            SpecifyPayPriority
        }
    }



}
