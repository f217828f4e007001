/*
 * Maps one row of the dparm table to an entity whose properties carry Column and validation
 * attributes, and offers a copy that can be limited to chosen fields. A new instance is either
 * bare or, through the three-argument constructor, bound to a CompanyDatabase and optionally
 * filled with defaults and a new record id. CopyRecord returns a nested request object. WithFields
 * and ExceptFields choose which members of the Fields enum to copy, and Into or AsPOPParameter
 * then writes the chosen values from the source onto a target record. Each mapped property has a
 * twin named after its raw column that is NotMapped and marked Obsolete as an error, so code that
 * names it does not compile.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;

    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    [global::System.ComponentModel.DataAnnotations.Schema.Table("dparm")]
    public class POPParameter : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the Table attribute on the class and as
        /// GetDatabaseTableName, so a change to the table name has to be made in all three places.
        /// </summary>
        public override string GetTableName() => "dparm";
        public static string GetDatabaseTableName() => "dparm";

        /// <summary>
        /// Leaves every property at its CLR default (null strings, false, zero, default DateTime)
        /// with no ParentContext; AsPOPParameter falls back to this when the source record has no
        /// context.
        /// </summary>
        public POPParameter()
        {
        }

        /// <summary>
        /// Binds the record to its database context first; the two flags then independently decide
        /// whether defaults are filled and whether a new RecordId is assigned.
        /// </summary>
        public POPParameter(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Gives the string columns empty values instead of null, SupplierProductOrder 1 (inside
        /// its 0 to 9 Range), both record dates the value of Now(), and RecordStatus 1, which
        /// RecordStatusType reads as Active. Booleans, DateLastAmendment and
        /// DisplayLastNoOfMonthsData are left untouched.
        /// </summary>
        public void SetDefaultValues()
        {
            this.NextRequisition = @"";
            this.NextUncommittedOrd = @"";
            this.NextPurchaseOrderReference = @"";
            this.TimeLastAmendment = @"";
            this.UserLastAmended = @"";
            this.Comments = @"";
            this.ModelReference = @"";
            this.SupplierProductOrder = 1M;
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Each call overwrites RecordId with whatever NewId() returns.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy with this record as the source; nothing is written anywhere until Into or
        /// AsPOPParameter is called on the returned request.
        /// </summary>
        public POPParameterCopyRecordRequest CopyRecord()
        {
            return new POPParameterCopyRecordRequest(this);
        }

        [Column("dp_dhref")]
        [Display(Name = "Next Requisition")]
        public virtual string NextRequisition { get; set; }

        /// <summary>
        /// Obsolete with error set to true turns any use of this raw-column alias into a compile
        /// error, and NotMapped keeps it out of the table mapping; the same pair follows every
        /// mapped column below.
        /// </summary>
        [NotMapped]
        [global::System.Obsolete("Use property 'NextRequisition' instead.", true)]
        public virtual string _dp_dhref { get; set; }

        [Column("dp_duref")]
        [Display(Name = "Next Uncommitted Ord")]
        public virtual string NextUncommittedOrd { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'NextUncommittedOrd' instead.", true)]
        public virtual string _dp_duref { get; set; }

        [Column("dp_dcref")]
        [Display(Name = "Next Purchase Order")]
        public virtual string NextPurchaseOrderReference { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'NextPurchaseOrderReference' instead.", true)]
        public virtual string _dp_dcref { get; set; }

        [Column("dp_crsprod")]
        [Display(Name = "Create Supp.Product")]
        public virtual bool CreateSuppProduct { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'CreateSuppProduct' instead.", true)]
        public virtual bool _dp_crsprod { get; set; }

        [Column("dp_overrpo")]
        [Display(Name = "Allow PO Override")]
        public virtual bool AllowPoOverride { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'AllowPoOverride' instead.", true)]
        public virtual bool _dp_overrpo { get; set; }

        /// <summary>
        /// Nullable, unlike the two record dates, so a row may have no amendment date;
        /// SetDefaultValues leaves it null.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual global::System.DateTime? DateLastAmendment { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual global::System.DateTime? _sq_amdate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        [Column("dp_mref")]
        [Display(Name = "Model Reference")]
        public virtual string ModelReference { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'ModelReference' instead.", true)]
        public virtual string _dp_mref { get; set; }

        [Column("dp_noimage")]
        [Display(Name = "Do Not Hold PO Image")]
        public virtual bool DoNotHoldPoImage { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'DoNotHoldPoImage' instead.", true)]
        public virtual bool _dp_noimage { get; set; }

        [Column("dp_prnseq")]
        [Display(Name = "Print In Line Seq")]
        public virtual bool PrintInLineSeq { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'PrintInLineSeq' instead.", true)]
        public virtual bool _dp_prnseq { get; set; }

        [Column("dp_deldel")]
        [Display(Name = "Delete Invoiced P/Os")]
        public virtual bool DeleteInvoicedPOs { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'DeleteInvoicedPOs' instead.", true)]
        public virtual bool _dp_deldel { get; set; }

        /// <summary>
        /// Range admits -99 through 999 inclusive, compared as decimals, so 12.5 passes while 999.5
        /// and -100 fail validation.
        /// </summary>
        [Column("dp_months")]
        [Display(Name = "Display Last No of Months Data")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DisplayLastNoOfMonthsData { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'DisplayLastNoOfMonthsData' instead.", true)]
        public virtual decimal _dp_months { get; set; }

        [Column("dp_dorspr")]
        [Display(Name = "Allow Dormant for Sup Products")]
        public virtual bool AllowDormantForSupProducts { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'AllowDormantForSupProducts' instead.", true)]
        public virtual bool _dp_dorspr { get; set; }

        [Column("dp_updcspr")]
        [Display(Name = "Update Supplier Product")]
        public virtual bool UpdateSupplierProduct { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'UpdateSupplierProduct' instead.", true)]
        public virtual bool _dp_updcspr { get; set; }

        /// <summary>
        /// Range admits 0 through 9 inclusive; SetDefaultValues sets 1.
        /// </summary>
        [Column("dp_sprorder")]
        [Display(Name = "Supplier Product Order")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SupplierProductOrder { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'SupplierProductOrder' instead.", true)]
        public virtual decimal _dp_sprorder { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks the creation date as required. It has no Fields
        /// member, so a copy never carries it over.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw status code behind RecordStatusType: 1 reads as Active, 2 as Deleted, 3 as
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [global::System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// NotMapped keeps this out of the column set; it only translates RecordStatus in both
        /// directions.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get 
            { 
                switch(this.RecordStatus)
                {
                    case 1: return RecordStatusTypes.Active;
                    case 2: return RecordStatusTypes.Deleted;
                    case 3: return RecordStatusTypes.Transaction;
                    // Any code other than 1, 2 or 3, including 0 on a bare instance, reads as
                    // UnknownType.
                    default: return RecordStatusTypes.UnknownType;
                }
            }
            set 
            { 
                // Only Active and Deleted write a code. Transaction or UnknownType leave
                // RecordStatus as it was, so setting Transaction and reading it back returns the
                // earlier status.
                switch(value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// Holds the source record and two field lists; Into reads the lists as filters when
        /// writing onto a target.
        /// </summary>
        public class POPParameterCopyRecordRequest
        {
            private POPParameter ParentEntity { get; set; }
            private POPParameter TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means no inclusion filter, so every Fields member that is not excluded
            /// gets copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusion wins over inclusion: a field named in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public POPParameterCopyRecordRequest(POPParameter entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it, and the first argument
            /// is appended after the params array. Example: WithFields(Comments, ModelReference)
            /// stores [ModelReference, Comments]; a later WithFields(NextRequisition) leaves only
            /// [NextRequisition].
            /// </summary>
            public POPParameterCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Uses the same replacement behaviour as WithFields, applied to the exclusion list; a
            /// second call discards the first call's fields.
            /// </summary>
            public POPParameterCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// For each Fields member, copies the source value onto the target when the member is
            /// not excluded and the inclusion list is empty or contains it. Example:
            /// WithFields(Comments, ModelReference).ExceptFields(Comments) copies only
            /// ModelReference. RecordCreationDate, RecordLastModifiedDate and RecordId have no
            /// Fields member and are never written here.
            /// </summary>
            public void Into(POPParameter template)
            {
                if (!this.ExcludedFields.Contains(Fields.AllowDormantForSupProducts) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AllowDormantForSupProducts))) template.AllowDormantForSupProducts = this.ParentEntity.AllowDormantForSupProducts;
                if (!this.ExcludedFields.Contains(Fields.AllowPoOverride) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AllowPoOverride))) template.AllowPoOverride = this.ParentEntity.AllowPoOverride;
                if (!this.ExcludedFields.Contains(Fields.Comments) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments))) template.Comments = this.ParentEntity.Comments;
                if (!this.ExcludedFields.Contains(Fields.CreateSuppProduct) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreateSuppProduct))) template.CreateSuppProduct = this.ParentEntity.CreateSuppProduct;
                if (!this.ExcludedFields.Contains(Fields.DateLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = this.ParentEntity.DateLastAmendment;
                if (!this.ExcludedFields.Contains(Fields.DeleteInvoicedPOs) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeleteInvoicedPOs))) template.DeleteInvoicedPOs = this.ParentEntity.DeleteInvoicedPOs;
                if (!this.ExcludedFields.Contains(Fields.DisplayLastNoOfMonthsData) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DisplayLastNoOfMonthsData))) template.DisplayLastNoOfMonthsData = this.ParentEntity.DisplayLastNoOfMonthsData;
                if (!this.ExcludedFields.Contains(Fields.DoNotHoldPoImage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DoNotHoldPoImage))) template.DoNotHoldPoImage = this.ParentEntity.DoNotHoldPoImage;
                if (!this.ExcludedFields.Contains(Fields.ModelReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ModelReference))) template.ModelReference = this.ParentEntity.ModelReference;
                if (!this.ExcludedFields.Contains(Fields.NextPurchaseOrderReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NextPurchaseOrderReference))) template.NextPurchaseOrderReference = this.ParentEntity.NextPurchaseOrderReference;
                if (!this.ExcludedFields.Contains(Fields.NextRequisition) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NextRequisition))) template.NextRequisition = this.ParentEntity.NextRequisition;
                if (!this.ExcludedFields.Contains(Fields.NextUncommittedOrd) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NextUncommittedOrd))) template.NextUncommittedOrd = this.ParentEntity.NextUncommittedOrd;
                if (!this.ExcludedFields.Contains(Fields.PrintInLineSeq) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PrintInLineSeq))) template.PrintInLineSeq = this.ParentEntity.PrintInLineSeq;
                // RecordStatus is copied like any other field, so a copy of a Deleted record is
                // Deleted too unless RecordStatus is excluded or left out of the inclusion list.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SupplierProductOrder) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SupplierProductOrder))) template.SupplierProductOrder = this.ParentEntity.SupplierProductOrder;
                if (!this.ExcludedFields.Contains(Fields.TimeLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = this.ParentEntity.TimeLastAmendment;
                if (!this.ExcludedFields.Contains(Fields.UpdateSupplierProduct) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UpdateSupplierProduct))) template.UpdateSupplierProduct = this.ParentEntity.UpdateSupplierProduct;
                if (!this.ExcludedFields.Contains(Fields.UserLastAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = this.ParentEntity.UserLastAmended;
            }

            public POPParameter AsPOPParameter()
            {
                // The cast to object makes the null test a plain reference comparison. With a
                // context the target comes from GetNewPOPParameter; without one it is a bare
                // instance whose fields that Into does not write, such as the two record dates,
                // keep their CLR defaults.
                POPParameter template = ((object)this.ParentEntity.ParentContext != null) ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPOPParameter(false, true) : new POPParameter();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// One member per copyable property; Into tests each member by name, so a new member only
        /// has an effect once Into has a matching line for it.
        /// </summary>
        public enum Fields : int
        {
            AllowDormantForSupProducts,

            AllowPoOverride,

            Comments,

            CreateSuppProduct,

            DateLastAmendment,

            DeleteInvoicedPOs,

            DisplayLastNoOfMonthsData,

            DoNotHoldPoImage,

            ModelReference,

            NextPurchaseOrderReference,

            NextRequisition,

            NextUncommittedOrd,

            PrintInLineSeq,

            RecordStatus,

            SupplierProductOrder,

            TimeLastAmendment,

            UpdateSupplierProduct,

            UserLastAmended,
        }

    }
}
