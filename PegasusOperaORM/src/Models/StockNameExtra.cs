/*
 * Maps one row of the cnxtra table to an entity for Entity Framework. Each table column is exposed
 * under a readable property name, with an obsolete, unmapped alias under the raw column name. A
 * stock landed cost type is linked not by a real key but through the first four characters of
 * LookupCode01 together with RecordType 1. The StockLandedCostType getter queries that type lazily
 * from the parent CompanyDatabase, and PreSave writes an assigned type's code back into
 * LookupCode01 before saving. The nested copy request copies a chosen set of column values from
 * one entity into another, new or existing, and RecordStatusType converts the numeric RecordStatus
 * to and from an enum.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and
    /// GetDatabaseTableName, which repeat it for callers working from an instance or from the type.
    /// </summary>
    [Table("cnxtra")]
    [DebuggerDisplay("StockNameExtra [StockReference={StockReference}, RecordType={RecordType}]")]
    public class StockNameExtra : CoreModelClass
    {
        #region Database overrides

        public override string GetTableName()
        {
            return "cnxtra";
        }

        public static string GetDatabaseTableName()
        {
            return "cnxtra";
        }

        #endregion

        #region Lazy-loading fields

        /// <summary>
        /// Cache for the linked landed cost type; its value only counts once
        /// __FetchedStockLandedCostType is true, since null here also means not yet looked up.
        /// </summary>
        private StockLandedCostType __StockLandedCostType = null;

        /// <summary>
        /// Set by the StockLandedCostType getter after its lookup and by its setter; PreSave copies
        /// the code only when this is true, so an entity that never read or assigned the link
        /// leaves LookupCode01 as it is.
        /// </summary>
        private bool __FetchedStockLandedCostType = false;


        #endregion

        #region Construction and Initialisation

        public StockNameExtra()
        {
        }

        /// <summary>
        /// ParentContext is assigned first because the lazy landed cost lookup and AsStockNameExtra
        /// both read it; passing false for both flags gives an entity with only the context set.
        /// </summary>
        public StockNameExtra(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Assign parent context to entity
            ParentContext = parentContext;

            // Set default values
            if (setDefaultValues == true)
                SetDefaultValues();

            // Assign a new record ID
            if (setRecordNewId == true)
                SetNewRecordId();
        }

        /// <summary>
        /// Only these seven properties are set; RecordType, both flags and the foreign key keep
        /// their language defaults of 0, false and null. RecordStatus 1 reads back as
        /// RecordStatusTypes.Active.
        /// </summary>
        public void SetDefaultValues()
        {
            StockReference = "";
            LookupCode01 = "";
            RecordValue01 = 0.00M;
            RecordMemo01 = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        #endregion

        #region Method overrides

        /// <summary>
        /// Before an entity is saved, copy the code of an assigned landed cost type into the lookup code
        /// </summary>
        /// <param name="context"></param>
        internal override void PreSave(CoreContext context)
        {
            // ___InsertText is given start 0 and length 4, the same span the getter's Substring(0,
            // 4) compares, and RecordType is set to 1, the value the getter's filter requires, so
            // a later lookup can find the type again. Assigning null sets the fetched flag but
            // fails the null test, so nothing is written.
            if (__FetchedStockLandedCostType == true && __StockLandedCostType != null)
            {
                LookupCode01 = ___InsertText(__StockLandedCostType.Code, LookupCode01, 0, 4);
                RecordType = 1;
            }
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a builder; nothing is copied until Into or AsStockNameExtra is called on it.
        /// </summary>
        public StockNameExtraCopyRecordRequest CopyRecord()
        {
            return new StockNameExtraCopyRecordRequest(this);
        }

        public class StockNameExtraCopyRecordRequest
        {
            private StockNameExtra ParentEntity { get; set; }

            private StockNameExtra TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty list means every field counts as included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Exclusions take priority over inclusions in Into.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockNameExtraCopyRecordRequest(StockNameExtra entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces any earlier inclusion list rather than adding to it; the first
            /// argument ends up last, which does not matter because Into only tests membership.
            /// </summary>
            public StockNameExtraCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Like WithFields, each call replaces the earlier exclusion list.
            /// </summary>
            public StockNameExtraCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// A field is copied only when it is not excluded and either no inclusions were given
            /// or it is included. Example: WithFields(StockReference,
            /// RecordType).ExceptFields(RecordType) copies StockReference alone. RecordId, the two
            /// dates, the foreign key and the linked StockLandedCostType are never copied.
            /// </summary>
            public void Into(StockNameExtra template)
            {
                if (!ExcludedFields.Contains(Fields.LookupCode01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LookupCode01)))
                    template.LookupCode01 = ParentEntity.LookupCode01;
                if (!ExcludedFields.Contains(Fields.RecordFlag01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordFlag01)))
                    template.RecordFlag01 = ParentEntity.RecordFlag01;
                if (!ExcludedFields.Contains(Fields.RecordFlag02) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordFlag02)))
                    template.RecordFlag02 = ParentEntity.RecordFlag02;
                if (!ExcludedFields.Contains(Fields.RecordMemo01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordMemo01)))
                    template.RecordMemo01 = ParentEntity.RecordMemo01;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RecordType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordType)))
                    template.RecordType = ParentEntity.RecordType;
                if (!ExcludedFields.Contains(Fields.RecordValue01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordValue01)))
                    template.RecordValue01 = ParentEntity.RecordValue01;
                if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;
            }

            /// <summary>
            /// With a parent context the target comes from
            /// CompanyDatabase.GetNewStockNameExtra(false, true); without one it is a bare instance
            /// whose properties hold language defaults. Into then overwrites the selected fields.
            /// </summary>
            public StockNameExtra AsStockNameExtra()
            {
                StockNameExtra TemplateEntity;
                if (ParentEntity.ParentContext != null)
                    TemplateEntity = ((CompanyDatabase)(ParentEntity.ParentContext)).GetNewStockNameExtra(false, true);
                else
                    TemplateEntity = new Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockNameExtra();

                Into(TemplateEntity);

                return TemplateEntity;
            }
        }

        /// <summary>
        /// Names the columns a copy request can include or exclude.
        /// </summary>
        public enum Fields
        {
            LookupCode01,
            RecordFlag01,
            RecordFlag02,
            RecordMemo01,
            RecordStatus,
            RecordType,
            RecordValue01,
            StockReference,
        }
        #endregion

        #region Table fields

        [Display(Name = "Stock Reference")]
        [OperaRequired(ErrorMessage = "Stock Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [Column("cnx_ref")]
        public virtual string StockReference { get; set; }
        
        /// <summary>
        /// The raw-column-name aliases are unmapped and marked obsolete with the error flag set, so
        /// any use of them fails to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StockReference' instead.", true)]
        public virtual string _cnx_ref { get; set; }


        /// <summary>
        /// Validation allows -999 to 9999; the value 1 is what links the row to a landed cost type.
        /// </summary>
        [Display(Name = "Record Type")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("cnx_type")]
        public virtual decimal RecordType { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        public virtual decimal _cnx_type { get; set; }


        /// <summary>
        /// When RecordType is 1, the first four characters hold the code of a landed cost type.
        /// </summary>
        [Display(Name = "Lookup Code 01")]
        [Column("cnx_code01")]
        public virtual string LookupCode01 { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'LookupCode01' instead.", true)]
        public virtual string _cnx_code01 { get; set; }


        [Display(Name = "Record Value 01")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("cnx_val01")]
        public virtual decimal RecordValue01 { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordValue01' instead.", true)]
        public virtual decimal _cnx_val01 { get; set; }


        [Display(Name = "Record Flag 01")]
        [Column("cnx_log01")]
        public virtual bool RecordFlag01 { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordFlag01' instead.", true)]
        public virtual bool _cnx_log01 { get; set; }


        [Display(Name = "Record Memo 01")]
        [Column("cnx_mem01")]
        public virtual string RecordMemo01 { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordMemo01' instead.", true)]
        public virtual string _cnx_mem01 { get; set; }


        [Display(Name = "Record Flag 02")]
        [Column("cnx_log02")]
        public virtual bool RecordFlag02 { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordFlag02' instead.", true)]
        public virtual bool _cnx_log02 { get; set; }


        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
        public virtual short RecordStatus { get; set; }
        
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Foreign key field - virtually linked to StockLandedCostType
        /// </summary>
        [Display(Name = "Foreign key field for clndct to cnxtra - StockLandedCostType to StockNameExtras")]
        [Column("_fk_company_cnxtra_clndct_stocklandedcosttype_id")]        
        public virtual int? _VirtualForeignKeyForfkcompanycnxtraclndctstocklandedcosttypeid { get; set; }
        
        /// <summary>
        /// Foreign key field - virtually linked to StockLandedCostType
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanycnxtraclndctstocklandedcosttypeid' instead.", true)]
        public virtual int? __fk_company_cnxtra_clndct_stocklandedcosttype_id { get; set; }


        #endregion

        #region Linked entity fields

        [Display(Name = "Stock LC Type")]
        public virtual StockLandedCostType StockLandedCostType
        {
            get
            {
                // The query runs at most once per instance and only while the virtual foreign key
                // is null; a missing parent context throws instead of returning null.
                if ((__FetchedStockLandedCostType == false) && (_VirtualForeignKeyForfkcompanycnxtraclndctstocklandedcosttypeid == null))
                {
                    var ParentContext = (CompanyDatabase)this.ParentContext;

                    if (ParentContext == null)
                        throw new Exception("Unable to obtain parent context");

                    // Matches a type whose Code equals the first four characters of LookupCode01,
                    // and only when RecordType is 1; with RecordType 2 the filter is false for
                    // every row. FirstOrDefault gives null when nothing matches, and that null is
                    // cached as fetched.
                    __StockLandedCostType = (StockLandedCostType)(ParentContext.StockLandedCostTypes.Where(p => ((p.Code == this.LookupCode01.Substring(0, 4)) && (1 == this.RecordType)))).FirstOrDefault();
                    __FetchedStockLandedCostType = true;
                }

                return __StockLandedCostType;
            }
            set
            {
                // Mark as fetched so that the assigned entity is kept
                __FetchedStockLandedCostType = true;
                __StockLandedCostType = value;
            }
        }

        [Display(Name = "Names (Stk)")]
        public virtual StockItem StockItem { get; set; }


        #endregion

        #region Calculated fields

        /// <summary>
        /// Not stored; derived from RecordStatus on each read.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short RecordStatusActive = 1;
                const short RecordStatusDeleted = 2;
                const short RecordStatusTransaction = 3;

                // Example: RecordStatus 3 gives Transaction, while 0 or 4 gives UnknownType.
                return (RecordStatus == RecordStatusActive) ? RecordStatusTypes.Active :
                        (RecordStatus == RecordStatusDeleted) ? RecordStatusTypes.Deleted :
                        (RecordStatus == RecordStatusTransaction) ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written back, as 1 and 2.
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
