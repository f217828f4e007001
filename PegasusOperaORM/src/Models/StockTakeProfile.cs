/*
 * Maps one row of the ctakepr table to an entity and adds helpers around it. The helpers copy
 * fields from one profile into another and translate the numeric cost-basis and state codes into
 * enums and display text. The entity also lazily loads one linked stock parameter record. The
 * constructor links the entity to a company database context. It can then fill in defaults and a
 * new record id. When the stock parameter has been fetched or assigned, PreSave writes the profile
 * code back onto that record before saving.
 */
using System;
using System.Linq;
using System.Data;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Stored values of the ctk_cost column; CostBasisEnum and CostBasisDisplayText compare
    /// CostBasis against these constants.
    /// </summary>
    public static class StockTakeProfileCostBasisCodes
    {
        public const decimal StdAvg = 1m;
        public const decimal Last = 2m;
    }

    [Table("ctakepr")]
    [System.Diagnostics.DebuggerDisplay("StockTakeProfile [Code={Code}, Description={Description}]")]
    public class StockTakeProfile : CoreModelClass
    {
        /// <summary>
        /// Must match the Table attribute above, since both name the same physical table.
        /// </summary>
        public override string GetTableName()
        {
            return "ctakepr";
        }

        public static string GetDatabaseTableName()
        {
            return "ctakepr";
        }

        #region Constructors
        public StockTakeProfile()
        {
        }

		/// <summary>
		/// ParentContext is set before the optional steps, so any defaults or new id are applied to
		/// an entity that already knows its database. With both flags false, every property keeps
		/// its CLR default, so CostBasis is 0 and maps to the Unknown cost basis.
		/// </summary>
		public StockTakeProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId): base()
		{
			this.ParentContext = parentContext;

			if (setDefaultValues)
				this.SetDefaultValues();
			if (setRecordNewId)
				this.SetNewRecordId();
        }
		#endregion

		/// <summary>
		/// Fills in the values a brand-new profile needs. CostBasis 1 is the StdAvg code and
		/// RecordStatus 1 reads back as RecordStatusTypes.Active. DoNotCount, Interval,
		/// RequiredWorksheets and TolerancePercentage stay at false and 0.
		/// </summary>
		public void SetDefaultValues()
        {
            this.Code = "";
            this.Description = "";
            this.CostBasis = 1m;
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// The check reads the backing fields directly rather than the StockParameter property, so
        /// saving never triggers a database lookup. The stock parameter's StocktakeProfileCode is
        /// updated to the current Code only when that record was loaded or assigned and is not
        /// null. This keeps the link intact after Code changes.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if(__FetchedStockParameter && __StockParameter != null)
            {
                __StockParameter.StocktakeProfileCode = Code;
            }
        }
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Starts a fluent copy with this entity as the source; finish it with Into or
        /// AsStockTakeProfile.
        /// </summary>
        public StockTakeProfileCopyRecordRequest CopyRecord()
        {
            return new StockTakeProfileCopyRecordRequest(this);
        }

        public class StockTakeProfileCopyRecordRequest
        {
            /// <summary>
            /// Source profile whose values are read when Into runs.
            /// </summary>
            private StockTakeProfile ParentEntity { get; set; }
            private StockTakeProfile TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field in the Fields enum is eligible for copying.
            /// </summary>
            private List<StockTakeProfile.Fields> IncludedFields { get; set; } = new List<StockTakeProfile.Fields>();
            private List<StockTakeProfile.Fields> ExcludedFields { get; set; } = new List<StockTakeProfile.Fields>();

            public StockTakeProfileCopyRecordRequest(StockTakeProfile entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument ends up last, so WithFields(Code, Description) stores [Description, Code].
            /// </summary>
            public StockTakeProfileCopyRecordRequest WithFields(StockTakeProfile.Fields field, params StockTakeProfile.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Works like WithFields but for exclusions: a second call discards the first call's
            /// list.
            /// </summary>
            public StockTakeProfileCopyRecordRequest ExceptFields(StockTakeProfile.Fields field, params StockTakeProfile.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is copied only if it is not excluded and the include list is empty or
            /// names it, so exclusion wins. For example, WithFields(Code).ExceptFields(Code) copies
            /// nothing. RecordId, both record dates, the stock parameter link and the collections
            /// are never copied, so the target keeps its own.
            /// </summary>
            public void Into(StockTakeProfile template)
            {
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.Code) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.Code)))
                        template.Code = this.ParentEntity.Code;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.CostBasis) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.CostBasis)))
                        template.CostBasis = this.ParentEntity.CostBasis;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.Description) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.Description)))
                        template.Description = this.ParentEntity.Description;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.DoNotCount) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.DoNotCount)))
                        template.DoNotCount = this.ParentEntity.DoNotCount;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.Interval) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.Interval)))
                        template.Interval = this.ParentEntity.Interval;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.RecordStatus) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.RecordStatus)))
                        template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.RequiredWorksheets) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.RequiredWorksheets)))
                        template.RequiredWorksheets = this.ParentEntity.RequiredWorksheets;
                if (!ExcludedFields.Contains(StockTakeProfile.Fields.TolerancePercentage) && (IncludedFields.Count() == 0 || IncludedFields.Contains(StockTakeProfile.Fields.TolerancePercentage)))
                        template.TolerancePercentage = this.ParentEntity.TolerancePercentage;
            }

            /// <summary>
            /// When the source has a context, the copy is created through that context's
            /// GetNewStockTakeProfile(false, true). Otherwise it is a bare constructor result with
            /// no context, no defaults and no new record id. The selected fields are then copied
            /// in.
            /// </summary>
            public StockTakeProfile AsStockTakeProfile()
            {
                var e = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewStockTakeProfile(false, true) as StockTakeProfile : new StockTakeProfile();

                this.Into(e);

                return e;
            }
        }

        /// <summary>
        /// Lists the fields that CopyRecord can copy, which are the names Into checks.
        /// </summary>
        public enum Fields
        {
            Code,
            CostBasis,
            Description,
            DoNotCount,
            Interval,
            RecordStatus,
            RequiredWorksheets,
            TolerancePercentage,
        }

         /// <summary>
        /// Property 'Code' is the primary key of the database table.
        /// </summary>
        [Column("ctk_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; } // ctk_code (char(10), unicode, not null)

        /// <summary>
        /// Marked obsolete with error set to true, so any use of this raw column name fails to
        /// compile; the same holds for every underscore-prefixed column alias below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _ctk_code { get; set; }

        [Column("ctk_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; } // ctk_desc (char(50), unicode, not null)

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ctk_desc { get; set; }

        [Column("ctk_ignore")]
        [Display(Name = "Do Not Count")]
        public virtual bool DoNotCount { get; set; } // ctk_ignore (bit, not null)

        [NotMapped]
        [Obsolete("Use property 'DoNotCount' instead.", true)]
        public virtual bool _ctk_ignore { get; set; }

        [Column("ctk_tolpc")]
        [Display(Name = "Tolerance Percentage")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TolerancePercentage { get; set; } // ctk_tolpc (decimal(6,1), not null)

        [NotMapped]
        [Obsolete("Use property 'TolerancePercentage' instead.", true)]
        public virtual decimal _ctk_tolpc { get; set; }

        [Column("ctk_interv")]
        [Display(Name = "Interval")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Interval { get; set; } // ctk_interv (decimal(4,0), not null)

        [NotMapped]
        [Obsolete("Use property 'Interval' instead.", true)]
        public virtual decimal _ctk_interv { get; set; }

        [Column("ctk_sheets")]
        [Display(Name = "Required Worksheets")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RequiredWorksheets { get; set; } // ctk_sheets (decimal(1,0), not null)

        [NotMapped]
        [Obsolete("Use property 'RequiredWorksheets' instead.", true)]
        public virtual decimal _ctk_sheets { get; set; }

        [Column("ctk_cost")]
        [Display(Name = "Cost Basis")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostBasis { get; set; } // ctk_cost (decimal(1,0), not null)

        [NotMapped]
        [Obsolete("Use property 'CostBasis' instead.", true)]
        public virtual decimal _ctk_cost { get; set; }

        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; } // datecreated (datetime, not null)

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; } // datemodified (datetime, not null)

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; } // state (smallint, not null)

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
        /// <summary>
        /// Foreign key 'fk_company_ctakepr_cpartim' from table 'ctakepr' to table 'cpartim'
        /// </summary>
        [Display(Name = "Collection of Profiles")]
        public virtual ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockProfile> StockProfiles {get;set;}

        [Column("_fk_company_ctakepr_cparm_stockparameter_id")]
        [Display(Name = "Foreign key field for ctakepr to cparm - StockTakeProfile to StockParameters")]
        public virtual int? _VirtualForeignKeyForfkcompanyctakeprcparmstockparameterid { get; set; }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyctakeprcparmstockparameterid' instead.", true)]
        public virtual int? __fk_company_ctakepr_cparm_stockparameter_id { get; set; }

        /// <summary>
        /// Cached stock parameter shared by the StockParameter property and PreSave.
        /// </summary>
        private Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockParameter __StockParameter = null;
        /// <summary>
        /// Set once a lookup has run or a value has been assigned, even when the result is null, so
        /// a missing record is not queried again.
        /// </summary>
        private bool __FetchedStockParameter = false;

        /// <summary>
        /// Foreign key 'fk_company_ctakepr_cparm_stockparameter_id' from table 'ctakepr' to table 'cparm'
        /// </summary>
        [Display(Name = "Stock Parameter")]
        public virtual Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockParameter StockParameter
        {
            get
            {
                // The lookup runs only when nothing has been fetched, the foreign key column is
                // null and no value is cached. When the foreign key holds a value and nothing has
                // been assigned, the getter returns the cached null without querying.
                if (!__FetchedStockParameter && _VirtualForeignKeyForfkcompanyctakeprcparmstockparameterid == null && __StockParameter == null)
                {
                    CompanyDatabase context = ((CompanyDatabase)this.ParentContext);

                    if (context == null)
                    {
                        // A profile created with the parameterless constructor has no context, so
                        // reading this property throws until ParentContext is set.
                        throw new Exception("Unable to obtain parent context");
                    }

                    //[fk_company_ctakepr_cparm_stockparameter_id]
                    __StockParameter = context.StockParameters.Where(p => p.StocktakeProfileCode == this.Code).FirstOrDefault();
                    __FetchedStockParameter = true;
                }
                return __StockParameter;
            }
            set
            {
                // Marking the link as fetched means the getter returns this value unchanged and
                // PreSave pushes Code onto it; assigning null likewise stops any later lookup.
                __FetchedStockParameter = true;
                __StockParameter = value;
            }
        }
        
        /// <summary>
        /// Foreign key 'fk_company_ctakewar_ctakepr_sprofile' from table 'ctakepr' to table 'cwarhse'
        /// </summary>
        [Display(Name = "Collection of Stock Per Warehouses")]
        public virtual ICollection<Pegasus.Opera3SE.Data.OperaORM.Company.Models.StockPerWarehouse> StockPerWarehouses {get;set;} // Many to many via ctakepr.ctk_code -> ctakewar.sprofile

        [NotMapped()]
        [DelegateDecompiler.Computed()]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes stored in the state column: 1 active, 2 deleted, 3 transaction; any other
                // value reads as UnknownType.
                short RecordStatusTypeActive = ((short)1);
                short RecordStatusTypeDeleted = ((short)2);
                short RecordStatusTypeTransaction = ((short)3);

                if (this.RecordStatus == RecordStatusTypeActive) return RecordStatusTypes.Active; 
                else if (this.RecordStatus == RecordStatusTypeDeleted) return RecordStatusTypes.Deleted; 
                else if (this.RecordStatus == RecordStatusTypeTransaction) return RecordStatusTypes.Transaction; 
                else return RecordStatusTypes.UnknownType; 
            }
            set 
            { 
                // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (((short)1)); break;
                    case RecordStatusTypes.Deleted: RecordStatus = (((short)2)); break;
                }
            }

        } // state (smallint, not null)

        [DelegateDecompiler.Computed()]
        [NotMapped()]
        [Display(Name = "Cost Basis")]
        public StockTakeProfileCostBasisEnums CostBasisEnum
        {
            get
            {
                // A CostBasis of 0, as on an entity built without defaults, falls through to
                // Unknown.
                if (this.CostBasis == StockTakeProfileCostBasisCodes.StdAvg) return StockTakeProfileCostBasisEnums.StdAvg;
                else if (this.CostBasis == StockTakeProfileCostBasisCodes.Last) return StockTakeProfileCostBasisEnums.Last;
                else return StockTakeProfileCostBasisEnums.Unknown;
            }
            set
            {
                // Assigning Unknown falls to default and leaves CostBasis unchanged.
                switch (value)
                {
                    case StockTakeProfileCostBasisEnums.StdAvg: this.CostBasis = StockTakeProfileCostBasisCodes.StdAvg; break;
                    case StockTakeProfileCostBasisEnums.Last: this.CostBasis = StockTakeProfileCostBasisCodes.Last; break;
                    default: break;
                }
            }
        } // ctk_cost (decimal(1,0), not null)

        [DelegateDecompiler.Computed()]
        [Display(Name = "Cost Basis")]
        public virtual string CostBasisDisplayText
        {
            get
            {
                // Returns the label for codes 1 and 2 and an empty string for any other value.
                if (this.CostBasis == StockTakeProfileCostBasisCodes.StdAvg) return "Std/Avg";
                else if (this.CostBasis == StockTakeProfileCostBasisCodes.Last) return "LAST";
                else return "";
            }
        }

    }
}
