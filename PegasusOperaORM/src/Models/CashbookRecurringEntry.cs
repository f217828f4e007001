/*
 * Maps rows of the "arhead" table to an entity, with computed properties that turn the coded
 * TypeOfEntry and Frequency columns into enums and display text. An instance is built either bare
 * or through the context constructor, which stores ParentContext and can then fill defaults and a
 * new RecordId. CopyRecord starts a copy request that holds the source entity and optional include
 * and exclude lists of Fields. Nothing is copied until Into writes the chosen columns onto a
 * target, or AsCashbookRecurringEntry creates a fresh entity and runs Into on it. The
 * underscore-prefixed properties are separate unmapped auto-properties that any use turns into a
 * compile error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The Table name here, GetTableName and GetDatabaseTableName all repeat the literal "arhead",
    /// so a rename has to change all three together.
    /// </summary>
    [Table("arhead")]
    [DebuggerDisplay("CashbookRecurringEntry [EntryNumber={EntryNumber}, Description={Description}]")]
    public class CashbookRecurringEntry : CoreModelClass
    {
        /// <summary>
        /// Instance override that returns the same table name as the Table attribute on the class.
        /// </summary>
        public override string GetTableName()
        {
            return "arhead";
        }

        /// <summary>
        /// Static twin of GetTableName, so callers can get the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "arhead";
        }

		/// <summary>
		/// Leaves ParentContext unset and applies no defaults, so strings stay null and numbers
		/// stay zero, including RecordStatus, which RecordStatusType then reads as UnknownType.
		/// AsCashbookRecurringEntry falls back to this constructor when the source has no context.
		/// </summary>
		public CashbookRecurringEntry()
        {

        }

        /// <summary>
        /// The two flags are independent; with both false only the context is stored.
        /// </summary>
        public CashbookRecurringEntry(Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before the optional steps so they run with ParentContext
            // already set.
            ParentContext = parentContext;
            // Defaults are applied before the id, so SetDefaultValues can never overwrite the
            // RecordId set by SetNewRecordId.
            if( setDefaultValues )
                SetDefaultValues();
            if( setRecordNewId )
                SetNewRecordId();
        }

		/// <summary>
        /// Initialises and defaults all properties to the user defined default values (where available)
        /// </summary>
        public void SetDefaultValues() {
            // Every string column is set to an empty string rather than null. The decimal, bool
            // and nullable date columns (TypeOfEntry, Every, TimesToPost, TimesPosted,
            // VatAnalysis, NextPosting, LastPosting, DateCreated, DateLastAmendment) are not
            // touched, so they keep whatever values they already held.
            EntryNumber = "";
            NominalAccountCode = "";
            CostCentreCode = "";
            InputBy = "";
            Description = "";
            Frequency = "";
            Memo = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            SourceCompany = "";
            // The two stamps come from separate Now() calls on the base class, so they need not be
            // identical.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Code 1 is the value RecordStatusType reads back as Active.
            RecordStatus = (short)1;
        }

		/// <summary>
        /// Sets a new unique record identifier 
        /// </summary>
        public void SetNewRecordId() {
            // Assigns unconditionally, so calling this on an entity that already has a RecordId
            // replaces that id.
            RecordId = NewId();
        }


        /// <summary>
        /// Only creates the request bound to this entity; no field moves until Into or
        /// AsCashbookRecurringEntry is called on the returned object.
        /// </summary>
        public CashbookRecurringEntry.CashbookRecurringEntryCopyRecordRequest CopyRecord()
        {
            return new CashbookRecurringEntry.CashbookRecurringEntryCopyRecordRequest(this);
        }

        public class CashbookRecurringEntryCopyRecordRequest {
            /// <summary>
            /// The source is held by reference, so changes made to it after CopyRecord but before
            /// Into are still picked up by the copy.
            /// </summary>
            private Pegasus.Opera3SE.Data.OperaORM.Company.Models.CashbookRecurringEntry ParentEntity {get;set;}
            private Pegasus.Opera3SE.Data.OperaORM.Company.Models.CashbookRecurringEntry TemplateSalesAccount {get;set;}

            /// <summary>
            /// An empty IncludedFields list means every field is included, and ExcludedFields
            /// always wins over IncludedFields for the same field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookRecurringEntryCopyRecordRequest(CashbookRecurringEntry entity) {
                ParentEntity = entity;
            }

            /// <summary>
            /// The required first parameter guarantees at least one field. The list is replaced
            /// rather than extended, so a second call discards the first call's fields. Example:
            /// WithFields(Fields.Memo, Fields.Description) stores [Description, Memo]; order does
            /// not matter because only Contains is used.
            /// </summary>
            public CashbookRecurringEntry.CashbookRecurringEntryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Passing null explicitly as the params array makes ToList throw
                // ArgumentNullException before anything is stored.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append behaviour as WithFields. Calling it again drops the earlier
            /// exclusions.
            /// </summary>
            public CashbookRecurringEntry.CashbookRecurringEntryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the 22 Fields members has its own check: a value is copied only when it is
            /// not excluded and the include list is either empty or names it. Example:
            /// WithFields(Memo, Description).ExceptFields(Memo) copies only Description. RecordId,
            /// RecordCreationDate, RecordLastModifiedDate and the relationship properties are not
            /// in Fields, so the target keeps its own values for them.
            /// </summary>
            public void Into(Pegasus.Opera3SE.Data.OperaORM.Company.Models.CashbookRecurringEntry template)
            {
                // Adding a new column means adding a Fields member and a matching check here;
                // without both, the new column is silently skipped by every copy.
                if( !ExcludedFields.Contains(Fields.CostCentreCode ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode ;
                if( !ExcludedFields.Contains(Fields.DateCreated ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated ;
                if( !ExcludedFields.Contains(Fields.DateLastAmendment ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment ;
                if( !ExcludedFields.Contains(Fields.Description ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description ;
                // EntryNumber is copied like any other column, so unless excluded the target ends
                // up with the source's entry number, the value the CashbookRecurringTrans
                // relationship matches on.
                if( !ExcludedFields.Contains(Fields.EntryNumber ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryNumber)))
                    template.EntryNumber = ParentEntity.EntryNumber ;
                if( !ExcludedFields.Contains(Fields.Every ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Every)))
                    template.Every = ParentEntity.Every ;
                if( !ExcludedFields.Contains(Fields.Frequency ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Frequency)))
                    template.Frequency = ParentEntity.Frequency ;
                if( !ExcludedFields.Contains(Fields.InputBy ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InputBy)))
                    template.InputBy = ParentEntity.InputBy ;
                if( !ExcludedFields.Contains(Fields.LastPosting ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastPosting)))
                    template.LastPosting = ParentEntity.LastPosting ;
                if( !ExcludedFields.Contains(Fields.Memo ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo ;
                if( !ExcludedFields.Contains(Fields.NextPosting ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextPosting)))
                    template.NextPosting = ParentEntity.NextPosting ;
                if( !ExcludedFields.Contains(Fields.NominalAccountCode ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode)))
                    template.NominalAccountCode = ParentEntity.NominalAccountCode ;
                // RecordStatus is copied, so it overwrites the status SetDefaultValues gave a
                // target created with defaults.
                if( !ExcludedFields.Contains(Fields.RecordStatus ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus ;
                if( !ExcludedFields.Contains(Fields.SourceCompany ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany)))
                    template.SourceCompany = ParentEntity.SourceCompany ;
                if( !ExcludedFields.Contains(Fields.TimeCreated ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated ;
                if( !ExcludedFields.Contains(Fields.TimeLastAmendment ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment)))
                    template.TimeLastAmendment = ParentEntity.TimeLastAmendment ;
                if( !ExcludedFields.Contains(Fields.TimesPosted ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimesPosted)))
                    template.TimesPosted = ParentEntity.TimesPosted ;
                if( !ExcludedFields.Contains(Fields.TimesToPost ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimesToPost)))
                    template.TimesToPost = ParentEntity.TimesToPost ;
                if( !ExcludedFields.Contains(Fields.TypeOfEntry ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeOfEntry)))
                    template.TypeOfEntry = ParentEntity.TypeOfEntry ;
                if( !ExcludedFields.Contains(Fields.UserCreated ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated ;
                if( !ExcludedFields.Contains(Fields.UserLastAmended ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended ;
                if( !ExcludedFields.Contains(Fields.VatAnalysis ) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAnalysis)))
                    template.VatAnalysis = ParentEntity.VatAnalysis ;
            }

            /// <summary>
            /// The new entity comes from the source's context when one is set; otherwise from the
            /// parameterless constructor, which leaves ParentContext unset and gives no RecordId on
            /// this path.
            /// </summary>
            public Pegasus.Opera3SE.Data.OperaORM.Company.Models.CashbookRecurringEntry AsCashbookRecurringEntry() {
                CashbookRecurringEntry entity;
                // The stored context is cast to CompanyDatabase, so a context of any other type
                // raises InvalidCastException here.
                if( ParentEntity.ParentContext != null )
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookRecurringEntry(false, true);
                else
                    entity = new CashbookRecurringEntry();
            
                // Into runs after creation, so copied values overwrite whatever the context's
                // factory method put on the new entity.
                Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// Lists exactly the columns a copy request can move; WithFields and ExceptFields accept
        /// only these names.
        /// </summary>
        public enum Fields
        {
            CostCentreCode,
            DateCreated,
            DateLastAmendment,
            Description,
            EntryNumber,
            Every,
            Frequency,
            InputBy,
            LastPosting,
            Memo,
            NextPosting,
            NominalAccountCode,
            RecordStatus,
            SourceCompany,
            TimeCreated,
            TimeLastAmendment,
            TimesPosted,
            TimesToPost,
            TypeOfEntry,
            UserCreated,
            UserLastAmended,
            VatAnalysis        }


        #region Column Mappings


        /// <summary>
        /// Each property maps to the column named in its Column attribute, and the trailing comment
        /// gives that column's stored length. OperaRequired marks EntryNumber and
        /// NominalAccountCode as required text.
        /// </summary>
        [Column("ae_entry"), Display(Name = "Entry Number"), OperaRequired(ErrorMessage = "Entry Number must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string EntryNumber { get; set; } // ae_entry (Length: 8)

		[Column("ae_acnt"), Display(Name = "Account"), OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string NominalAccountCode { get; set; } // ae_acnt (Length: 8)

		[Column("ae_cntr"), Display(Name = "Cost Centre")]
		public virtual string CostCentreCode { get; set; } // ae_cntr (Length: 3)

		[Column("ae_inputby"), Display(Name = "Input By")]
		public virtual string InputBy { get; set; } // ae_inputby (Length: 8)

		/// <summary>
		/// Validation accepts 0 to 9, but only codes 1 to 8 have a name. A stored 0 or 9 passes the
		/// Range check yet reads as Unknown in TypeOfEntryEnum and as an empty string in
		/// TypeOfEntryDisplayText.
		/// </summary>
		[Column("ae_type"), Display(Name = "Type of Entry"), Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal TypeOfEntry { get; set; } // ae_type (Length: 1)

		[Column("ae_desc"), Display(Name = "Description")]
		public virtual string Description { get; set; } // ae_desc (Length: 40)

		/// <summary>
		/// A one-character code that FrequencyEnum and FrequencyDisplayText read as "D", "M" or
		/// "W".
		/// </summary>
		[Column("ae_freq"), Display(Name = "Frequency")]
		public virtual string Frequency { get; set; } // ae_freq (Length: 1)

		/// <summary>
		/// Every, TimesToPost and TimesPosted share the same Range of -99 to 999, inclusive at both
		/// ends.
		/// </summary>
		[Column("ae_every"), Display(Name = "Every"), Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal Every { get; set; } // ae_every (Length: 2)

		[Column("ae_topost"), Display(Name = "Times to Post"), Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal TimesToPost { get; set; } // ae_topost (Length: 2)

		[Column("ae_posted"), Display(Name = "Times Posted"), Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal TimesPosted { get; set; } // ae_posted (Length: 2)

		/// <summary>
		/// The nullable date columns stay null on a new entity because SetDefaultValues does not
		/// set them.
		/// </summary>
		[Column("ae_nxtpost"), Display(Name = "Next Posting")]
		public virtual DateTime? NextPosting { get; set; } // ae_nxtpost (Length: 8)

		[Column("ae_lstpost"), Display(Name = "Last Posting")]
		public virtual DateTime? LastPosting { get; set; } // ae_lstpost (Length: 8)

		[Column("ae_vatanal"), Display(Name = "VAT Analysis")]
		public virtual bool VatAnalysis { get; set; } // ae_vatanal (Length: 1)

		[Column("sq_memo"), Display(Name = "Memo")]
		public virtual string Memo { get; set; } // sq_memo (Length: 50)

		[Column("sq_crdate"), Display(Name = "Date Created")]
		public virtual DateTime? DateCreated { get; set; } // sq_crdate (Length: 8)

		[Column("sq_crtime"), Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; } // sq_crtime (Length: 8)

		[Column("sq_cruser"), Display(Name = "User Created")]
		public virtual string UserCreated { get; set; } // sq_cruser (Length: 10)

		[Column("sq_amdate"), Display(Name = "Date Last Amendment")]
		public virtual DateTime? DateLastAmendment { get; set; } // sq_amdate (Length: 8)

		[Column("sq_amtime"), Display(Name = "Time Last Amendment")]
		public virtual string TimeLastAmendment { get; set; } // sq_amtime (Length: 8)

		[Column("sq_amuser"), Display(Name = "User Last Amended")]
		public virtual string UserLastAmended { get; set; } // sq_amuser (Length: 10)

		[Column("ae_srcco"), Display(Name = "Source Company")]
		public virtual string SourceCompany { get; set; } // ae_srcco (Length: 3)

		/// <summary>
		/// Unlike the nullable sq_ dates, these two are non-nullable and marked required;
		/// SetDefaultValues fills both from Now().
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; } // datecreated (Length: 8)

		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified (Length: 8)

		/// <summary>
		/// The raw state code behind RecordStatusType: 1, 2 and 3 have names and any other value
		/// reads as UnknownType.
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; } // state (Length: 2)

        #endregion Column Mappings


        #region Deprecated Column Mappings

        /// <summary>
        /// These underscore properties are plain auto-properties with their own storage and do not
        /// forward to the mapped ones. Obsolete with error set to true turns any use into a compile
        /// error, and NotMapped stops a second mapping onto the same columns.
        /// </summary>
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'EntryNumber' instead.",true)]
        public virtual string _ae_entry { get; set; } // ae_entry (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'NominalAccountCode' instead.",true)]
        public virtual string _ae_acnt { get; set; } // ae_acnt (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'CostCentreCode' instead.",true)]
        public virtual string _ae_cntr { get; set; } // ae_cntr (Length: 3)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'InputBy' instead.",true)]
        public virtual string _ae_inputby { get; set; } // ae_inputby (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'TypeOfEntry' instead.",true)]
        public virtual decimal _ae_type { get; set; } // ae_type (Length: 1)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'Description' instead.",true)]
        public virtual string _ae_desc { get; set; } // ae_desc (Length: 40)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'Frequency' instead.",true)]
        public virtual string _ae_freq { get; set; } // ae_freq (Length: 1)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'Every' instead.",true)]
        public virtual decimal _ae_every { get; set; } // ae_every (Length: 2)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'TimesToPost' instead.",true)]
        public virtual decimal _ae_topost { get; set; } // ae_topost (Length: 2)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'TimesPosted' instead.",true)]
        public virtual decimal _ae_posted { get; set; } // ae_posted (Length: 2)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'NextPosting' instead.",true)]
        public virtual DateTime? _ae_nxtpost { get; set; } // ae_nxtpost (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'LastPosting' instead.",true)]
        public virtual DateTime? _ae_lstpost { get; set; } // ae_lstpost (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'VatAnalysis' instead.",true)]
        public virtual bool _ae_vatanal { get; set; } // ae_vatanal (Length: 1)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'Memo' instead.",true)]
        public virtual string _sq_memo { get; set; } // sq_memo (Length: 50)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'DateCreated' instead.",true)]
        public virtual DateTime? _sq_crdate { get; set; } // sq_crdate (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'TimeCreated' instead.",true)]
        public virtual string _sq_crtime { get; set; } // sq_crtime (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'UserCreated' instead.",true)]
        public virtual string _sq_cruser { get; set; } // sq_cruser (Length: 10)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'DateLastAmendment' instead.",true)]
        public virtual DateTime? _sq_amdate { get; set; } // sq_amdate (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'TimeLastAmendment' instead.",true)]
        public virtual string _sq_amtime { get; set; } // sq_amtime (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'UserLastAmended' instead.",true)]
        public virtual string _sq_amuser { get; set; } // sq_amuser (Length: 10)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'SourceCompany' instead.",true)]
        public virtual string _ae_srcco { get; set; } // ae_srcco (Length: 3)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'RecordCreationDate' instead.",true)]
        public virtual DateTime _datecreated { get; set; } // datecreated (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        public virtual DateTime _datemodified { get; set; } // datemodified (Length: 8)
        [NotMapped] // Disables entity framework mapping
        [Obsolete("Use property 'RecordStatus' instead.",true)]
        public virtual short _state { get; set; } // state (Length: 2)
        #endregion


        #region Relationships

        /// <summary>
        /// Child CashbookRecurringTransactions where [arline].[al_ref] = [arhead].[ae_entry]
        /// Cardinality: OneToMany
        /// </summary>
        [Display(Name = "Collection of Recurring Trans")]
		public virtual ICollection<CashbookRecurringTransaction> CashbookRecurringTrans { get; set; }

        /// <summary>
        /// Parent NominalAccount pointed by [arhead].([ae_acnt]) to [nacnt].([na_acnt])
        /// Cardinality: OneToOne
        /// </summary>
        [Display(Name = "Accounts (NL)")]
		public virtual NominalAccount NominalAccountsNl { get; set; }
		
		#endregion Relationships


        #region Computed properties

        /// <summary>
        /// The getter translates all three named codes, but the setter writes only Active (1) and
        /// Deleted (2). Assigning Transaction or UnknownType leaves RecordStatus unchanged.
        /// Example: on a record with state 1, setting Transaction still reads back as Active.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local names for the stored state codes, used only by the comparisons below.
                short Active=1, Deleted=2, Transaction=3;

                if( RecordStatus == Active ) return RecordStatusTypes.Active;
                if( RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                if( RecordStatus == Transaction ) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                switch( value )
                {
                    case RecordStatusTypes.Active: 
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                    // Any value without a case above, including Transaction, writes nothing.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Translates the stored decimal code 1 to 8 into enum members; any other value, including
        /// fractions such as 1.5, reads as Unknown. The enum's own integer values are one less than
        /// the stored codes (NominalPayment is 0 but stored as 1), so a cast between the two gives
        /// the wrong code.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Type of Entry")]
        public CashbookRecurringEntryTypeOfEntryEnums TypeOfEntryEnum {
            get {
                // Decimal comparison with an integer literal is numeric, so a stored 1.0 also
                // matches here.
                if( TypeOfEntry == 1)    return CashbookRecurringEntryTypeOfEntryEnums.NominalPayment;
                if( TypeOfEntry == 2)    return CashbookRecurringEntryTypeOfEntryEnums.NominalReceipt;
                if( TypeOfEntry == 3)    return CashbookRecurringEntryTypeOfEntryEnums.SalesRefund;
                if( TypeOfEntry == 4)    return CashbookRecurringEntryTypeOfEntryEnums.SalesReceipt;
                if( TypeOfEntry == 5)    return CashbookRecurringEntryTypeOfEntryEnums.PurchasePayment;
                if( TypeOfEntry == 6)    return CashbookRecurringEntryTypeOfEntryEnums.PurchaseRefund;
                if( TypeOfEntry == 7)    return CashbookRecurringEntryTypeOfEntryEnums.PayrollPayment;
                if( TypeOfEntry == 8)    return CashbookRecurringEntryTypeOfEntryEnums.BankTransfer;
                else                return CashbookRecurringEntryTypeOfEntryEnums.Unknown;
            }
            set {
                // Unknown has no case, so assigning it leaves TypeOfEntry unchanged rather than
                // clearing it.
                switch( value ) {
                    case CashbookRecurringEntryTypeOfEntryEnums.NominalPayment:
                        TypeOfEntry = 1;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.NominalReceipt:
                        TypeOfEntry = 2;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.SalesRefund:
                        TypeOfEntry = 3;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.SalesReceipt:
                        TypeOfEntry = 4;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.PurchasePayment:
                        TypeOfEntry = 5;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.PurchaseRefund:
                        TypeOfEntry = 6;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.PayrollPayment:
                        TypeOfEntry = 7;
                        break;
                    case CashbookRecurringEntryTypeOfEntryEnums.BankTransfer:
                        TypeOfEntry = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only, with the same code table as TypeOfEntryEnum; codes outside 1 to 8 give an
        /// empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Type of Entry")]
        public virtual string TypeOfEntryDisplayText {
            get {
                if( TypeOfEntry == 1)    return "Nominal Payment";
                if( TypeOfEntry == 2)    return "Nominal Receipt";
                if( TypeOfEntry == 3)    return "Sales Refund";
                if( TypeOfEntry == 4)    return "Sales Receipt";
                if( TypeOfEntry == 5)    return "Purchase Payment";
                if( TypeOfEntry == 6)    return "Purchase Refund";
                if( TypeOfEntry == 7)    return "Payroll Payment";
                if( TypeOfEntry == 8)    return "Bank Transfer";
                else                return "";
            }
        }

        /// <summary>
        /// String equality is case-sensitive, so "d", an empty string or null all read as Unknown.
        /// Assigning Unknown has no case in the setter and leaves Frequency unchanged.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Frequency")]
        public CashbookRecurringEntryFrequencyEnums FrequencyEnum {
            get {
                if( Frequency == "D")    return CashbookRecurringEntryFrequencyEnums.Daily;
                if( Frequency == "M")    return CashbookRecurringEntryFrequencyEnums.Monthly;
                if( Frequency == "W")    return CashbookRecurringEntryFrequencyEnums.Weekly;
                else                return CashbookRecurringEntryFrequencyEnums.Unknown;
            }
            set {
                switch( value ) {
                    case CashbookRecurringEntryFrequencyEnums.Daily:
                        Frequency = "D";
                        break;
                    case CashbookRecurringEntryFrequencyEnums.Monthly:
                        Frequency = "M";
                        break;
                    case CashbookRecurringEntryFrequencyEnums.Weekly:
                        Frequency = "W";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only, with the same letter table as FrequencyEnum; any other value gives an empty
        /// string.
        /// </summary>
        [Computed]
        [Display(Name = "Frequency")]
        public virtual string FrequencyDisplayText {
            get {
                if( Frequency == "D")    return "Daily";
                if( Frequency == "M")    return "Monthly";
                if( Frequency == "W")    return "Weekly";
                else                return "";
            }
        }

        #endregion Computed Fields



    }
	#region Enumerations
	/// <summary>
	/// Because Unknown is -1, the following members take 0 to 7 implicitly. Each member's
	/// Description attribute holds the code actually stored in ae_type, one higher than its integer
	/// value.
	/// </summary>
	public enum CashbookRecurringEntryTypeOfEntryEnums
	{
		Unknown=-1, // Use to represent an unknown enum value

        /// <summary>
        /// 1
        /// </summary>
		[Description("1")]
        NominalPayment, 

        /// <summary>
        /// 2
        /// </summary>
		[Description("2")]
        NominalReceipt, 

        /// <summary>
        /// 3
        /// </summary>
		[Description("3")]
        SalesRefund, 

        /// <summary>
        /// 4
        /// </summary>
		[Description("4")]
        SalesReceipt, 

        /// <summary>
        /// 5
        /// </summary>
		[Description("5")]
        PurchasePayment, 

        /// <summary>
        /// 6
        /// </summary>
		[Description("6")]
        PurchaseRefund, 

        /// <summary>
        /// 7
        /// </summary>
		[Description("7")]
        PayrollPayment, 

        /// <summary>
        /// 8
        /// </summary>
		[Description("8")]
         BankTransfer 
	}
	/// <summary>
	/// Daily, Monthly and Weekly take 0, 1 and 2 implicitly after Unknown = -1. Their Description
	/// attributes hold the letter stored in ae_freq, not those numbers.
	/// </summary>
	public enum CashbookRecurringEntryFrequencyEnums
	{
		Unknown=-1, // Use to represent an unknown enum value

        /// <summary>
        /// D
        /// </summary>
		[Description("D")]
        Daily, 

        /// <summary>
        /// M
        /// </summary>
		[Description("M")]
        Monthly, 

        /// <summary>
        /// W
        /// </summary>
		[Description("W")]
        Weekly 
	}

    #endregion Enumerations


}
