/*
 * Defines the entity mapped to the "dmsstage" table, with string columns for a sale stage code,
 * description and percentage, plus creation and modification dates and a small-integer status.
 * Construction can optionally attach a CompanyDatabase context, fill defaults and assign a record
 * id, in that order. RecordStatusType translates the raw status number to and from
 * RecordStatusTypes. CopyRecord starts a fluent request: WithFields and ExceptFields narrow which
 * Fields members are copied, and then Into writes them onto an existing instance or
 * AsCRMSalesStage builds a new one.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name appears three times in this class, in this attribute and in both name
    /// methods, as matching literals; changing only one of them would make them disagree.
    /// </summary>
    [Table("dmsstage")]
    public class CRMSalesStage : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmsstage";
        }
        /// <summary>
        /// Static form of GetTableName, so callers can get the table name without creating an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmsstage";
        }

#region Initialisation Methods

        /// <summary>
        /// Sets nothing, so ParentContext is null, the strings are null, both dates are
        /// DateTime.MinValue and RecordStatus is 0, which RecordStatusType reports as UnknownType.
        /// </summary>
        public CRMSalesStage()
        {

        }

        public CRMSalesStage
        (
            CompanyDatabase parentContext, 
            bool setDefaultValues, 
            bool setRecordNewId
        )
        {
            // The context is assigned before the optional calls below, so SetDefaultValues and
            // SetNewRecordId already run with it in place; AsCRMSalesStage later checks it to
            // choose how to build copies.
            this.ParentContext = parentContext;

            if(setDefaultValues)
                this.SetDefaultValues();

            if(setRecordNewId)
                this.SetNewRecordId();
        }

        public void SetDefaultValues()
        {
            this.SaleStageCode = "";           
            this.SaleStageDescription = "";           
            // This column is stored as text, so its default is an empty string rather than a
            // number.
            this.PercentageChanceOfClosure = "";           
            this.RecordCreationDate = Now();         
            this.RecordLastModifiedDate = Now();           
            // 1 is the value that RecordStatusType reads back as Active.
            this.RecordStatus = 1;          
        }

        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId with a fresh value from NewId on the base class.
            this.RecordId = this.NewId();
        }

        //code column
        [Column("code")]
        [Display(Name = "Sale Stage Code")]
        [OperaRequired(ErrorMessage = "Sale Stage Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SaleStageCode { get; set; }
        //code column
        [NotMapped]
        [Obsolete("Use property 'SaleStageCode' instead.", true)]
        public virtual string _code { get; set; }

        //descript column
        [Column("descript")]
        [Display(Name = "Sale Stage Description")]
        [OperaRequired(ErrorMessage = "Sale Stage Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SaleStageDescription { get; set; }
        //descript column
        [NotMapped]
        [Obsolete("Use property 'SaleStageDescription' instead.", true)]
        public virtual string _descript { get; set; }
        //percentage column
        [Column("percentage")]
        [Display(Name = "Percentage Chance Of Closure")]
        [OperaRequired(ErrorMessage = "Percentage Chance Of Closure must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PercentageChanceOfClosure { get; set; }
        //percentage column
        [NotMapped]
        [Obsolete("Use property 'PercentageChanceOfClosure' instead.", true)]
        public virtual string _percentage { get; set; }
        //datecreated column
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        //datecreated column
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        //datemodified column
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        //datemodified column
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        //state column
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        //state column
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }

#endregion
        

#region Navigation Properties       

        /// <summary>
        /// No initialiser, so the collection stays null unless it is assigned or filled by the
        /// context.
        /// </summary>
        [Display(Name = "Collection of Sales Projects")]
        public virtual ICollection<CRMSalesProject> CRMSalesProjects { get; set; }

#endregion
    

#region Fluent Methods       

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Example: RecordStatus 2 returns Deleted, while 0 or 4 falls through every check to
            // UnknownType.
            get
            {
                short Active = 1;
                short Deleted = 2;
                short Transaction = 3;
                if (this.RecordStatus == Active)
                    return RecordStatusTypes.Active;
                if (this.RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                if (this.RecordStatus == Transaction)
                    return RecordStatusTypes.Transaction;
                return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are handled. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so a later read returns whatever status was already stored.
            set
            {
                switch(value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Lists the properties a copy request can transfer; RecordId and both date columns are not
        /// members, so copying never touches them.
        /// </summary>
        public enum Fields
        {
            PercentageChanceOfClosure ,
            RecordStatus ,
            SaleStageCode ,
            SaleStageDescription ,
        }

        /// <summary>
        /// Example: source.CopyRecord().ExceptFields(Fields.SaleStageCode).AsCRMSalesStage()
        /// returns a new stage with every listed field except the code taken from source.
        /// </summary>
        public CRMSalesStageCopyRecordRequest CopyRecord()
        {
            return new CRMSalesStageCopyRecordRequest(this);
        }

        public class CRMSalesStageCopyRecordRequest
        {
            private CRMSalesStage ParentEntity { get; set; }

            private CRMSalesStage TemplateSalesAccount { get; set; }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public CRMSalesStageCopyRecordRequest(CRMSalesStage entity)
            {
                this.ParentEntity = entity;
            }
            
            /// <summary>
            /// Each call replaces the included list instead of adding to it. The first argument is
            /// appended after the rest, so WithFields(A, B) stores [B, A].
            /// </summary>
            public CRMSalesStageCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the excluded list on each call, in the same way WithFields replaces the
            /// included list.
            /// </summary>
            public CRMSalesStageCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// A field is copied only if it is not excluded and either no fields were included or
            /// it was included. Exclusion therefore wins:
            /// WithFields(SaleStageCode).ExceptFields(SaleStageCode) copies nothing.
            /// </summary>
            public void Into(CRMSalesStage template)
            {
                if (!this.ExcludedFields.Contains(Fields.PercentageChanceOfClosure) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PercentageChanceOfClosure) ))
                    template.PercentageChanceOfClosure = this.ParentEntity.PercentageChanceOfClosure;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus) ))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SaleStageCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SaleStageCode) ))
                    template.SaleStageCode = this.ParentEntity.SaleStageCode;
                if (!this.ExcludedFields.Contains(Fields.SaleStageDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SaleStageDescription) ))
                    template.SaleStageDescription = this.ParentEntity.SaleStageDescription;
            }

            public CRMSalesStage AsCRMSalesStage()
            {
                CRMSalesStage ret;
                // With a context, the new record comes from the context's
                // GetNewCRMSalesStage(false, true); without one, the bare constructor is used, so
                // fields that are not copied keep the defaults that constructor leaves.
                if (this.ParentEntity.ParentContext != null)
                    ret = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMSalesStage(false, true);
                else
                    ret = new CRMSalesStage();
                // Into runs after creation, so copied values overwrite anything the new instance
                // started with.
                this.Into(ret);
                return ret;
            }
        }

#endregion

    }
}
