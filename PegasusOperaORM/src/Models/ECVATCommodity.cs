/*
 * Maps rows of the vcomm table onto an entity and adds a fluent builder for copying one record's
 * values into another. The context-aware constructor can fill empty strings, current dates, status
 * 1 and a fresh record id; the parameterless one sets none of these. CopyRecord returns a request
 * that holds include and exclude lists of the Fields enum. Into applies those lists field by field
 * onto a target, and AsECVATCommodity first creates that target, through the parent context when
 * one is set. RecordStatusType reads and writes the raw status column as an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the literal returned by both GetTableName and
    /// GetDatabaseTableName. The three are separate, so a rename has to touch all of them. The
    /// debugger shows the commodity code and description for each instance.
    /// </summary>
    [Table("vcomm")]
    [DebuggerDisplay("ECVATCommodity [CommodityCode={CommodityCode}, Description={Description}]")]
    public class ECVATCommodity : CoreModelClass
    {
        /// <summary>
        /// Overrides the base member, so callers that hold a CoreModelClass reference get this
        /// table's name.
        /// </summary>
        public override string GetTableName()
        {
            return "vcomm";
        }
        /// <summary>
        /// Static form of the same name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "vcomm";
        }

        /// <summary>
        /// Does not set ParentContext, call SetDefaultValues or assign a record id.
        /// AsECVATCommodity uses this constructor when the source has no context, so such a copy
        /// holds only what Into writes.
        /// </summary>
        public ECVATCommodity()
        {

        }

        /// <summary>
        /// Stores the context before anything else, then applies defaults and a new id only when
        /// asked; either flag works alone. With both flags false, the object differs from the
        /// parameterless form only in having a context.
        /// </summary>
        public ECVATCommodity(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();

        }

        /// <summary>
        /// Strings become empty rather than null, and both dates come from the base Now(). Status 1
        /// is the value RecordStatusType reads as Active. RecordId is not touched here.
        /// </summary>
        public void SetDefaultValues()
        {
            CommodityCode = "";
            Description = "";
            SecondQuantity = "";
            Key1Field = "";
            Key2Field = "";
            Key3Field = "";
            Key4Field = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Takes a fresh id from the base NewId(); calling it again on the same object replaces the
        /// id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        #region Copy Record Methods

        /// <summary>
        /// Builder returned by CopyRecord. It keeps a reference to the source entity, not a
        /// snapshot, so source values are read only when Into runs.
        /// </summary>
        public class ECVATCommodityCopyRecordRequest
        {
            private ECVATCommodity ParentEntity { get; set; }
            private ECVATCommodity TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty. An empty include list makes every field a candidate, and the
            /// exclude list is then taken away from it.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public ECVATCommodityCopyRecordRequest(ECVATCommodity entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it: WithFields(Description)
            /// followed by WithFields(Key1Field) leaves only Key1Field. The first parameter forces
            /// at least one field and is appended after the params values. Duplicates do no harm
            /// because Into only tests membership. Returns the same request for chaining.
            /// </summary>
            public ECVATCommodityCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Follows the same replace-not-append rule as WithFields, here applied to the exclude
            /// list.
            /// </summary>
            public ECVATCommodityCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field from the source when it is not excluded and either no include list
            /// was given or the field is in it, so exclusion wins over inclusion. For example,
            /// WithFields(Description, CommodityCode).ExceptFields(CommodityCode) copies only
            /// Description. The two dates, RecordId and the collections are not in Fields and are
            /// never copied. Skipped fields keep whatever the target already had.
            /// </summary>
            public void Into(ECVATCommodity template)
            {


                if (!ExcludedFields.Contains(Fields.CommodityCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CommodityCode)))
                    template.CommodityCode = ParentEntity.CommodityCode;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field)))
                    template.Key1Field = ParentEntity.Key1Field;

                if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field)))
                    template.Key2Field = ParentEntity.Key2Field;

                if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field)))
                    template.Key3Field = ParentEntity.Key3Field;

                if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field)))
                    template.Key4Field = ParentEntity.Key4Field;

                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.SecondQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SecondQuantity)))
                    template.SecondQuantity = ParentEntity.SecondQuantity;

            }
            /// <summary>
            /// Builds the target, then copies into it. With a context, the target comes from the
            /// context's GetNewECVATCommodity(false, true), and the cast to CompanyDatabase throws
            /// if the context is another type. Without a context, the parameterless constructor is
            /// used, so fields left out by the lists stay unset.
            /// </summary>
            public ECVATCommodity AsECVATCommodity()
            {
                ECVATCommodity result;

                if (ParentEntity.ParentContext != null)
                {
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewECVATCommodity(false, true);
                }
                else
                {
                    result = new ECVATCommodity();
                }

                Into(result);
                return result;
            }
        }

        /// <summary>
        /// One member for each field Into can copy, each with its own if-block there. A new
        /// copyable column needs both an enum member and a matching block.
        /// </summary>
        public enum Fields
        {
            CommodityCode,
            Description,
            Key1Field,
            Key2Field,
            Key3Field,
            Key4Field,
            RecordStatus,
            SecondQuantity,
        }

        /// <summary>
        /// Entry point of the copy builder; nothing is copied until Into or AsECVATCommodity runs.
        /// </summary>
        public ECVATCommodityCopyRecordRequest CopyRecord()
        {
            return new ECVATCommodityCopyRecordRequest(this);
        }

        #endregion

        #region ORM properties (Mapped to TABLE Fields)
        /// <summary>
       /// Database table field 'vc_commod' with data type '(char,15)'
       /// </summary>
        [Column(name: "vc_commod")]
        [Display(Name = "Commodity Code")]
        public virtual string CommodityCode { get; set; }
        /// <summary> [Obsolete("Use property 'CommodityCode' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'CommodityCode' instead.", true)] public virtual string _vc_commod { get; set; }

        /// <summary>
       /// Database table field 'vc_desc' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        /// <summary> [Obsolete("Use property 'Description' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Description' instead.", true)] public virtual string _vc_desc { get; set; }

        /// <summary>
       /// Database table field 'vc_2ndqty' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_2ndqty")]
        [Display(Name = "Second Quantity")]
        public virtual string SecondQuantity { get; set; }
        /// <summary> [Obsolete("Use property 'SecondQuantity' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'SecondQuantity' instead.", true)] public virtual string _vc_2ndqty { get; set; }

        /// <summary>
       /// Database table field 'vc_key1' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_key1")]
        [Display(Name = "Key 1 Field")]
        public virtual string Key1Field { get; set; }
        /// <summary> [Obsolete("Use property 'Key1Field' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Key1Field' instead.", true)] public virtual string _vc_key1 { get; set; }

        /// <summary>
       /// Database table field 'vc_key2' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_key2")]
        [Display(Name = "Key 2 Field")]
        public virtual string Key2Field { get; set; }
        /// <summary> [Obsolete("Use property 'Key2Field' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Key2Field' instead.", true)] public virtual string _vc_key2 { get; set; }

        /// <summary>
       /// Database table field 'vc_key3' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_key3")]
        [Display(Name = "Key 3 Field")]
        public virtual string Key3Field { get; set; }
        /// <summary> [Obsolete("Use property 'Key3Field' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Key3Field' instead.", true)] public virtual string _vc_key3 { get; set; }

        /// <summary>
       /// Database table field 'vc_key4' with data type '(char,30)'
       /// </summary>
        [Column(name: "vc_key4")]
        [Display(Name = "Key 4 Field")]
        public virtual string Key4Field { get; set; }
        /// <summary> [Obsolete("Use property 'Key4Field' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'Key4Field' instead.", true)] public virtual string _vc_key4 { get; set; }

        /// <summary>
       /// Database table field 'datecreated' with data type '(smalldatetime)'
       /// </summary>
        [Column(name: "datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date created must be specified")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary> [Obsolete("Use property 'RecordCreationDate' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordCreationDate' instead.", true)] public virtual DateTime _datecreated { get; set; }

        /// <summary>
       /// Database table field 'datemodified' with data type '(smalldatetime)'
       /// </summary>
        [Column(name: "datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.DateType, ErrorMessage = "Date modified must be specified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary> [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] public virtual DateTime _datemodified { get; set; }

        /// <summary>
       /// Database table field 'state' with data type '(smallint,1)'
       /// </summary>
        [Column(name: "state")]
        [Display(Name = "State")]
        [OperaRequired(DataType = OperaRequiredAttributeDataTypes.SmallIntegerType, ErrorMessage = "State must be specified")]
        public virtual short RecordStatus { get; set; }
        /// <summary> [Obsolete("Use property 'RecordStatus' instead.", true)] </summary>
        [NotMapped] [Obsolete("Use property 'RecordStatus' instead.", true)] public virtual short _state { get; set; }
        #endregion

        #region PARENT Fields (1:M based on NOT mapped properties)

        /// <summary>
        /// Related rows linked to this commodity. SetDefaultValues and Into leave all four
        /// collections alone, so a copy carries none of the source's related rows.
        /// </summary>
        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        [Display(Name = "Collection of VAT Data Collections")]
        public virtual ICollection<SystemVatTransaction> SystemVatDataCollections { get; set; }

        [Display(Name = "Collection of Names (Stk)s")]
        public virtual ICollection<StockItem> StockItems { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        #endregion

        #region Calculated Fields (NOT MAPPED)

        /// <summary>
        /// (
        ///       CASE RecordStatus
        ///           WHEN 1 THEN RecordStatusTypes.Active
        ///           WHEN 2 THEN RecordStatusTypes.Deleted
        ///           WHEN 3 THEN RecordStatusTypes.Transaction
        ///           ELSE RecordStatusTypes.UnknownType 
        ///       END
        /// )
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            // A raw status of 1 gives Active, 2 gives Deleted and 3 gives Transaction. Zero or any
            // other value gives UnknownType.
            get 
			{ 
                // The property itself is NotMapped; the Computed attribute lets LINQ queries that
                // use it be expanded into this getter's comparisons on the mapped RecordStatus
                // column.
                short ACTIVE_STATUS_VALUE = 1;
                short DELETED_STATUS_VALUE = 2;
                short TRANSACTION_STATUS_VALUE = 3;
                if (RecordStatus == ACTIVE_STATUS_VALUE) 
			         return RecordStatusTypes.Active; 
		         else if (RecordStatus == DELETED_STATUS_VALUE) 
			         return RecordStatusTypes.Deleted; 
		         else if (RecordStatus == TRANSACTION_STATUS_VALUE) 
			         return RecordStatusTypes.Transaction; 
		         else 
			         return RecordStatusTypes.UnknownType; 
            }
            // Only Active and Deleted write a value, 1 and 2. Transaction or UnknownType leave
            // RecordStatus as it was. For example, with RecordStatus 1, setting Transaction keeps
            // 1, and the getter still returns Active.
            set
            {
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

    }

}
