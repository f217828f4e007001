/*
 * Maps rows of the plook table to a lookup entity holding a type code, a code, a description, two
 * record dates and a status. A lookup is built either bare or tied to a CompanyDatabase, and can
 * be given defaults and a new record id. Before saving, PreSave pushes the lookup's Code into the
 * loaded purchase accounts and PIR headers in its two collections. CopyRecord starts a fluent
 * request; WithFields and ExceptFields pick which Fields members Into or AsPurchaseLookup copy
 * onto another lookup. RecordStatusType converts the short status column to and from
 * RecordStatusTypes.
 */
using DelegateDecompiler;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    [Table("plook")]
    [DebuggerDisplay("PurchaseLookup [TypeCode={TypeCode}, Code={Code}, Description={Description}]")]

    public class PurchaseLookup:CoreModelClass
    {
        /// <summary>
        /// GetTableName returns the same name as the Table attribute through the static
        /// GetDatabaseTableName, so the name can be read with or without an instance.
        /// </summary>
        public override string GetTableName() => GetDatabaseTableName();
        public static string GetDatabaseTableName() => "plook";

        /// <summary>
        /// Leaves every property at its CLR default, with no context, no defaults and no record id;
        /// AsPurchaseLookup uses this form when the source has no context.
        /// </summary>
        public PurchaseLookup()
        {
        }
        public PurchaseLookup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the three text columns to empty strings rather than null and stamps both dates with
        /// Now(); RecordStatus 1 reads back as RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            TypeCode = "";
            Code = "";
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        // FUNCTIONS
        internal override void PreSave(CoreContext context)
        {
            // Keeps children in step with a changed Code by rewriting their supplier type field.
            // Because IsLoaded is checked first, children that were never loaded are not updated
            // here, and a loaded but null collection is skipped.
            if (context.Entry(this).Collection(p => p.PurchaseAccountsPls).IsLoaded && PurchaseAccountsPls != null)
            {
                foreach (var accountsPl in PurchaseAccountsPls)
                {
                    accountsPl.SuppTypeCode = Code;
                }
            }

            // The same rule applies to PIR headers, whose link column is TypeSuppCode.
            if (context.Entry(this).Collection(p => p.PurchasePirHeaders).IsLoaded && PurchasePirHeaders != null)
            {
                foreach (var header in PurchasePirHeaders)
                {
                    header.TypeSuppCode = Code;
                }
            }
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a request bound to this entity; with no further calls, Into copies all four
        /// Fields members.
        /// </summary>
        public PurchaseLookupCopyRecordRequest CopyRecord()
        {
            return new PurchaseLookupCopyRecordRequest(this);
        }

        /// <summary>
        /// Lists the columns a copy request can select; the record dates and RecordId are not
        /// members, so copies never take them.
        /// </summary>
        public enum Fields
        {
            Code,
            Description,
            RecordStatus,
            TypeCode
        }

        public class PurchaseLookupCopyRecordRequest
        {
            private PurchaseLookup ParentEntity { get; set; }
            private PurchaseLookup TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty IncludedFields means there is no whitelist, so every field not in
            /// ExcludedFields is copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PurchaseLookupCopyRecordRequest(PurchaseLookup entity)
            {
                ParentEntity = entity;
            }

            // field selector
            public PurchaseLookupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier list rather than adding to it, and the required
                // first argument is appended after the params, so the list is never empty after
                // this call.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            public PurchaseLookupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            public void Into(PurchaseLookup template)
            {
                // A field is copied when it is not excluded and either no include list exists or
                // it is on that list, so exclusion wins: WithFields(Code, Description) then
                // ExceptFields(Description) copies only Code.
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code))) template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode))) template.TypeCode = ParentEntity.TypeCode;
            }

            public PurchaseLookup AsPurchaseLookup()
            {
                // With a context, the new lookup comes from GetNewPurchaseLookup(false, true);
                // without one, the bare constructor is used, so the copy has no context, no
                // defaults and no record id.
                var template = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseLookup(false, true) : new PurchaseLookup();
                // Into runs after creation, so the selected fields overwrite whatever values the
                // new lookup started with.
                Into(template);
                return template;
            }
        }

        // properties
        [Column("lk_type")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Type")]
        [OperaRequiredAttribute(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TypeCode { get; set; }

        /// <summary>
        /// An error-level Obsolete turns any use of the raw column name into a compile error that
        /// points to TypeCode, and NotMapped keeps it out of the mapping; the other
        /// underscore-prefixed properties follow the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _lk_type { get; set; }
        [Column("lk_code")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Code")]
        [OperaRequiredAttribute(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _lk_code { get; set; }
        [Column("lk_desc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Description")]
        [OperaRequiredAttribute(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _lk_desc { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        [Display(Name = "Collection of Accounts (PL)s")]

        public virtual ICollection<PurchaseAccount> PurchaseAccountsPls { get; set; }

        [Display(Name = "Collection of PIR Headers")]

        public virtual ICollection<PurchasePirHeader> PurchasePirHeaders { get; set; }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short STATUS_ACTIVE = 1;
                const short STATUS_INACTIVE = 2;
                const short STATUS_TRANSACTION = 3;

                // Status 3 reads as Transaction, and any other value, such as 0 or 4, reads as
                // UnknownType.
                if (RecordStatus == STATUS_ACTIVE) return RecordStatusTypes.Active;
                else if (RecordStatus == STATUS_INACTIVE) return RecordStatusTypes.Deleted;
                else if (RecordStatus == STATUS_TRANSACTION) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active (1) and Deleted (2) can be written; Transaction and UnknownType fall
                // to the default branch and leave RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
