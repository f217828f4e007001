/*
 * Maps rows of the slook table, where the single letter in TypeCode picks the kind of lookup a row
 * is and Code and Description hold its value. A lookup built through the context constructor can
 * get default values and a new record id. Before saving, PreSave writes the current Code into
 * every already-loaded SalesAccount collection, so each customer's matching code field equals this
 * lookup's Code. A nested copy request collects include and exclude field lists fluently, then
 * copies the chosen fields into an existing lookup or into a new one. Computed properties turn
 * RecordStatus and TypeCode into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Representation of the slook table.
    /// </summary>
    [Table("slook")]
    [DebuggerDisplay("SalesLookup [TypeCode={TypeCode}, Code={Code}, Description={Description}]")]
    public class SalesLookup : CoreModelClass
    {
        /// <summary>
        /// Table mapped to 
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Must stay the same as the Table attribute and GetDatabaseTableName, or instance and
            // static callers would name different tables.
            return "slook";
        }

        /// <summary>
        /// Static twin of GetTableName for callers that have no instance; keep the three table
        /// names in step.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "slook";
        }

        #region Constructors
        /// <summary>
        /// Model class constructor
        /// </summary>
        public SalesLookup()
        {
        }

        /// <summary>
        /// Model class constructor
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public SalesLookup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The two flags are independent, so either step, both or neither runs after the
            // context is stored.
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        #endregion

        #region SetDefaultValues
        /// <summary>
        /// Initializes the class properties with default data type values
        /// </summary>
        public void SetDefaultValues()
        {
            // Text fields start as empty strings rather than null.
            TypeCode = "";
            Code = "";
            Description = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 reads back as Active through RecordStatusType.
            RecordStatus = 1;
        }
        #endregion 

        #region PreSave
        /// <summary>
        /// Each collection is touched only if it is already loaded. The IsLoaded test comes first
        /// in the &amp;&amp;, so the navigation property is not read for an unloaded collection,
        /// and the null test covers a loaded but unset one. All four collections are updated
        /// whatever this row's TypeCode is.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (context.Entry(this).Collection(p => p.CreditManagementCustomers).IsLoaded && CreditManagementCustomers != null)
            { 
                foreach (var cmgroup in CreditManagementCustomers)
                {
                    // For example, if Code is now "C01", every loaded customer in this collection
                    // gets CreditManagementGroupCode "C01".
                    cmgroup.CreditManagementGroupCode = Code;
                }
            }

            if (context.Entry(this).Collection(p => p.RegionCustomerAccounts).IsLoaded && RegionCustomerAccounts != null)
            {
                foreach (var customer in RegionCustomerAccounts)
                {
                    // Region customers take the Code in RegionCode.
                    customer.RegionCode = Code;
                }
            }

            if (context.Entry(this).Collection(p => p.TerritoryCustomerAccounts).IsLoaded && TerritoryCustomerAccounts != null)
            {
                foreach (var customer in TerritoryCustomerAccounts)
                {
                    // Territory customers take the Code in TerritoryCode.
                    customer.TerritoryCode = Code;
                }
            }

            if (context.Entry(this).Collection(p => p.TypeCustomerAccounts).IsLoaded && TypeCustomerAccounts != null)
            {
                foreach (var customer in TypeCustomerAccounts)
                {
                    // Type customers take the Code in SalesTypeCode.
                    customer.SalesTypeCode = Code;
                }
            }
        }
        #endregion

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy, for example CopyRecord().ExceptFields(Fields.Code).Into(other),
        /// which copies every listed field except Code.
        /// </summary>
        public SalesLookupCopyRecordRequest CopyRecord()
        {
            return new SalesLookupCopyRecordRequest(this);
        }

        public class SalesLookupCopyRecordRequest
        {
            private SalesLookup ParentEntity { get; set; }
            private SalesLookup TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty include list means all fields, and an excluded
            /// field is never copied, even when it is also included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SalesLookupCopyRecordRequest(SalesLookup entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier list instead of adding to it, so only the last call counts. The
            /// required first argument keeps the list non-empty. For example, WithFields(Code,
            /// Description) yields [Description, Code].
            /// </summary>
            public SalesLookupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule as WithFields, for the exclude list.
            /// </summary>
            public SalesLookupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied only if it is not excluded and the include list is empty or
            /// contains it. For example, with include [Code, Description] and exclude [Code], only
            /// Description is copied. Record id and the two dates are never copied.
            /// </summary>
            public void Into(SalesLookup template)
            {
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReservedCodeIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReservedCodeIndicator)))
                    template.ReservedCodeIndicator = ParentEntity.ReservedCodeIndicator;

                if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode)))
                    template.TypeCode = ParentEntity.TypeCode;
            }

            public SalesLookup AsSalesLookup()
            {
                // With a parent context, the new lookup comes from GetNewSalesLookup(false, true);
                // without one, it is a bare SalesLookup with no defaults and no id. Fields left
                // uncopied keep whatever that object already holds.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesLookup(false, true) : new SalesLookup();
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Lists the properties that Into can copy. A new copyable property needs both an entry
        /// here and its own branch in Into.
        /// </summary>
        public enum Fields
        {
            Code,
            Description,
            RecordStatus,
            ReservedCodeIndicator,
            TypeCode,
        }

        #region Mapped Properties
        /// <summary>
        /// Type code
        /// </summary>
        [Column("lk_type")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TypeCode { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _lk_type { get; set; }

        /// <summary>
        /// Lookup code
        /// </summary>
        [Column("lk_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _lk_code { get; set; }

        /// <summary>
        /// Description of code
        /// </summary>
        [Column("lk_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _lk_desc { get; set; }

        /// <summary>
        /// Unlike the text fields, this flag has no OperaRequired check.
        /// </summary>
        [Column("lk_resv")]
        [Display(Name = "Reserved code indicator")]
        public virtual bool ReservedCodeIndicator { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReservedCodeIndicator' instead.", true)]
        public virtual bool _lk_resv { get; set; }

        /// <summary>
        /// Date record created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date record last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Holds 1, 2 or 3, which RecordStatusType reads as Active, Deleted or Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Obsolete property declare purely to force build errors where this property is still referenced
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        #endregion

        #region Table Triggers
        /// <summary>
        /// These four collections are the ones PreSave rewrites with this row's Code.
        /// </summary>
        [Display(Name = "Collection of Credit Management CustomersAccounts (SL)s")]
        public virtual ICollection<SalesAccount> CreditManagementCustomers { get; set; }

        [Display(Name = "Collection of Region Accounts (SL)s")]
        public virtual ICollection<SalesAccount> RegionCustomerAccounts { get; set; }

        [Display(Name = "Collection of Territory Accounts (SL)s")]
        public virtual ICollection<SalesAccount> TerritoryCustomerAccounts { get; set; }

        [Display(Name = "Collection of Account Type (SL)s")]
        public virtual ICollection<SalesAccount> TypeCustomerAccounts { get; set; }
        #endregion

        #region Enum Type methods
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short activeByte = 1;
                short deletedByte = 2;
                short transactionByte = 3;

                // For example, status 3 gives Transaction, while 0 or 4 give UnknownType.
                if (RecordStatus == activeByte) return RecordStatusTypes.Active;
                if (RecordStatus == deletedByte) return RecordStatusTypes.Deleted;
                if (RecordStatus == transactionByte) return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
        #endregion

        #region Enum Descriptornames
      
        /// <summary>
        /// SalesLookup.TypeCode
        ///</summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Type")]
        public SalesLookupTypeCodeEnums TypeCodeEnum
        {
            get
            {
                // Comparisons are exact and case-sensitive, so "a", an empty string or null all
                // give Unknown.
                if (TypeCode == "A") return SalesLookupTypeCodeEnums.CMActionType;
                if (TypeCode == "C") return SalesLookupTypeCodeEnums.CMGroup;
                if (TypeCode == "D") return SalesLookupTypeCodeEnums.DespatchMethod;
                if (TypeCode == "G") return SalesLookupTypeCodeEnums.Region;
                if (TypeCode == "O") return SalesLookupTypeCodeEnums.CMOutcomeType;
                if (TypeCode == "R") return SalesLookupTypeCodeEnums.DeliveryRoute;
                if (TypeCode == "T") return SalesLookupTypeCodeEnums.Territory;
                if (TypeCode == "Y") return SalesLookupTypeCodeEnums.CustomerType;
                return SalesLookupTypeCodeEnums.Unknown;
            }
            set
            { 
                // Each enum maps back to the letter its getter reads, so a value round-trips.
                // Unknown matches no case and leaves TypeCode unchanged.
                switch(value)
                {
                    case SalesLookupTypeCodeEnums.CMActionType:
                        TypeCode = "A";
                        break;
                    case SalesLookupTypeCodeEnums.CMGroup:
                        TypeCode = "C";
                        break;
                    case SalesLookupTypeCodeEnums.DespatchMethod:
                        TypeCode = "D";
                        break;
                    case SalesLookupTypeCodeEnums.Region:
                        TypeCode = "G";
                        break;
                    case SalesLookupTypeCodeEnums.CMOutcomeType:
                        TypeCode = "O";
                        break;
                    case SalesLookupTypeCodeEnums.DeliveryRoute:
                        TypeCode = "R";
                        break;
                    case SalesLookupTypeCodeEnums.Territory:
                        TypeCode = "T";
                        break;
                    case SalesLookupTypeCodeEnums.CustomerType:
                        TypeCode = "Y";
                        break;
                }
            }
        }
      
        /// <summary>
        /// SalesLookup.TypeCode
        ///</summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeCodeDisplayText
        {
            get
            {
                // Uses the same letter table as the TypeCodeEnum getter, so keep the two in step.
                // An unrecognised letter gives an empty string.
                if (TypeCode == "A") return "CM Action Type";
                if (TypeCode == "C") return "CM Group";
                if (TypeCode == "D") return "Despatch Method";
                if (TypeCode == "G") return "Region";
                if (TypeCode == "O") return "CM Outcome Type";
                if (TypeCode == "R") return "Delivery Route";
                if (TypeCode == "T") return "Territory";
                if (TypeCode == "Y") return "Customer Type";
                return "";
            }
        }
        #endregion
    }
}
