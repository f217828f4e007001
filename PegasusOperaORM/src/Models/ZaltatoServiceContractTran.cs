/*
 * Defines the entity mapped to the "dmstrn" table, holding a contract number, transaction code,
 * optional date, charge, cost, hours, minutes, notes, two integer ids, creation and modification
 * dates and a small-integer status. Construction can optionally attach a CompanyDatabase context,
 * fill defaults and assign a record id, in that order. The decimal columns carry Range limits for
 * data-annotation validation. RecordStatusType translates the raw status number to and from
 * RecordStatusTypes. CopyRecord starts a fluent request: WithFields and ExceptFields narrow which
 * Fields members are copied, and Into or AsZaltatoServiceContractTran writes them onto an existing
 * or new instance.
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
    /// methods, as matching literals; they have to be changed together.
    /// </summary>
    [Table("dmstrn")]
    public class ZaltatoServiceContractTran : CoreModelClass
    {
        public override string GetTableName()
        {
            return "dmstrn";
        }
        /// <summary>
        /// Static form of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmstrn";
        }

#region Initialisation Methods

        /// <summary>
        /// Sets nothing: ParentContext and strings are null, Date is null, numbers are 0, both
        /// required dates are DateTime.MinValue and RecordStatus 0 reads as UnknownType.
        /// </summary>
        public ZaltatoServiceContractTran()
        {

        }

        public ZaltatoServiceContractTran
        (
            CompanyDatabase parentContext, 
            bool setDefaultValues, 
            bool setRecordNewId
        )
        {
            // Assigned before the optional calls, so SetDefaultValues and SetNewRecordId see the
            // context already set; AsZaltatoServiceContractTran checks it when building copies.
            this.ParentContext = parentContext;

            if(setDefaultValues)
                this.SetDefaultValues();

            if(setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Only the listed members are filled. Date stays null, and AdditionalCharge,
        /// AdditionalCost, Hours, Minutes and dmstrnContactId stay 0, which lies inside each Range
        /// on those properties.
        /// </summary>
        public void SetDefaultValues()
        {
            // dmstrnItem gets its own value from JxNewId, separate from RecordId, which is set
            // only by SetNewRecordId.
            this.dmstrnItem = this.JxNewId();           
            this.ContractNumber = "";          
            this.TransactionCode = "";                                                               
            this.dmstrnNotes = "";                                                          
            this.RecordCreationDate = Now();         
            this.RecordLastModifiedDate = Now();           
            // 1 is the value RecordStatusType reads back as Active.
            this.RecordStatus = 1;          
        }

        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId with a fresh value from NewId on the base class.
            this.RecordId = this.NewId();
        }

        //strnid column
        [Column("strnid")]
        [Display(Name = "strnid")]
        public virtual Int32 dmstrnItem { get; set; }
        //strnid column
        [NotMapped]
        [Obsolete("Use property 'dmstrnItem' instead.", true)]
        public virtual Int32 _strnid { get; set; }
        //contractno column
        [Column("contractno")]
        [Display(Name = "Contract Number")]
        public virtual string ContractNumber { get; set; }
        //contractno column
        [NotMapped]
        [Obsolete("Use property 'ContractNumber' instead.", true)]
        public virtual string _contractno { get; set; }
        //trancode column
        [Column("trancode")]
        [Display(Name = "Transaction Code")]
        public virtual string TransactionCode { get; set; }
        //trancode column
        [NotMapped]
        [Obsolete("Use property 'TransactionCode' instead.", true)]
        public virtual string _trancode { get; set; }
        //date column
        [Column("date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        //date column
        [NotMapped]
        [Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _date { get; set; }
        //charge column
        [Column("charge")]
        [Display(Name = "Additional Charge")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdditionalCharge { get; set; }
        //charge column
        [NotMapped]
        [Obsolete("Use property 'AdditionalCharge' instead.", true)]
        public virtual decimal _charge { get; set; }
        //hours column
        [Column("hours")]
        [Display(Name = "Hours")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Hours { get; set; }
        //hours column
        [NotMapped]
        [Obsolete("Use property 'Hours' instead.", true)]
        public virtual decimal _hours { get; set; }
        //notes column
        [Column("notes")]
        [Display(Name = "Notes")]
        public virtual string dmstrnNotes { get; set; }
        //notes column
        [NotMapped]
        [Obsolete("Use property 'dmstrnNotes' instead.", true)]
        public virtual string _notes { get; set; }
        //minutes column
        [Column("minutes")]
        [Display(Name = "Minutes")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Minutes { get; set; }
        //minutes column
        [NotMapped]
        [Obsolete("Use property 'Minutes' instead.", true)]
        public virtual decimal _minutes { get; set; }
        //contid column
        [Column("contid")]
        [Display(Name = "contid")]
        public virtual Int32 dmstrnContactId { get; set; }
        //contid column
        [NotMapped]
        [Obsolete("Use property 'dmstrnContactId' instead.", true)]
        public virtual Int32 _contid { get; set; }
        //addcost column
        [Column("addcost")]
        [Display(Name = "Additional Cost")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal AdditionalCost { get; set; }
        //addcost column
        [NotMapped]
        [Obsolete("Use property 'AdditionalCost' instead.", true)]
        public virtual decimal _addcost { get; set; }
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
    

#region Fluent Methods       

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Example: RecordStatus 3 returns Transaction, while 0 from the bare constructor or
            // any value above 3 returns UnknownType.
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
            // Only Active (1) and Deleted (2) are written. Assigning Transaction or UnknownType
            // changes nothing, so reading back gives the earlier status.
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
        /// Lists the properties a copy request can transfer. RecordId and both date-stamp columns
        /// are absent and are never copied, but dmstrnItem is listed, so a default copy carries the
        /// source's dmstrnItem as well.
        /// </summary>
        public enum Fields
        {
            AdditionalCharge ,
            AdditionalCost ,
            ContractNumber ,
            Date ,
            dmstrnContactId ,
            dmstrnItem ,
            dmstrnNotes ,
            Hours ,
            Minutes ,
            RecordStatus ,
            TransactionCode ,
        }

        /// <summary>
        /// Example: tran.CopyRecord().WithFields(Fields.Hours, Fields.Minutes).Into(other) sets
        /// only other.Hours and other.Minutes from tran.
        /// </summary>
        public ZaltatoServiceContractTranCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceContractTranCopyRecordRequest(this);
        }

        public class ZaltatoServiceContractTranCopyRecordRequest
        {
            /// <summary>
            /// The record values are read from; it is fixed by the constructor and only read
            /// afterwards.
            /// </summary>
            private ZaltatoServiceContractTran ParentEntity { get; set; }

            private ZaltatoServiceContractTran TemplateSalesAccount { get; set; }

            /// <summary>
            /// Empty means no restriction: Into then treats every Fields member as included.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Checked before IncludedFields, so a field in both lists is not copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            public ZaltatoServiceContractTranCopyRecordRequest(ZaltatoServiceContractTran entity)
            {
                this.ParentEntity = entity;
            }
            
            /// <summary>
            /// Each call replaces the list instead of adding to it, so WithFields(Hours) followed
            /// by WithFields(Minutes) leaves only Minutes. The first argument goes last:
            /// WithFields(Hours, Minutes) stores [Minutes, Hours].
            /// </summary>
            public ZaltatoServiceContractTranCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Replaces the excluded list on each call; repeated calls do not add up.
            /// </summary>
            public ZaltatoServiceContractTranCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each field is tested separately by the same rule: skip it if excluded, otherwise
            /// copy it when IncludedFields is empty or contains it. Example: WithFields(Hours,
            /// Minutes).ExceptFields(Minutes) copies Hours only. Values are assigned directly,
            /// without checking the Range limits.
            /// </summary>
            public void Into(ZaltatoServiceContractTran template)
            {
                if (!this.ExcludedFields.Contains(Fields.AdditionalCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdditionalCharge) ))
                    template.AdditionalCharge = this.ParentEntity.AdditionalCharge;
                if (!this.ExcludedFields.Contains(Fields.AdditionalCost) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AdditionalCost) ))
                    template.AdditionalCost = this.ParentEntity.AdditionalCost;
                if (!this.ExcludedFields.Contains(Fields.ContractNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ContractNumber) ))
                    template.ContractNumber = this.ParentEntity.ContractNumber;
                if (!this.ExcludedFields.Contains(Fields.Date) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Date) ))
                    template.Date = this.ParentEntity.Date;
                if (!this.ExcludedFields.Contains(Fields.dmstrnContactId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmstrnContactId) ))
                    template.dmstrnContactId = this.ParentEntity.dmstrnContactId;
                // This copies the source's dmstrnItem over whatever value the target already had,
                // including one from JxNewId; use ExceptFields(Fields.dmstrnItem) to keep the
                // target's own value.
                if (!this.ExcludedFields.Contains(Fields.dmstrnItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmstrnItem) ))
                    template.dmstrnItem = this.ParentEntity.dmstrnItem;
                if (!this.ExcludedFields.Contains(Fields.dmstrnNotes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmstrnNotes) ))
                    template.dmstrnNotes = this.ParentEntity.dmstrnNotes;
                if (!this.ExcludedFields.Contains(Fields.Hours) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Hours) ))
                    template.Hours = this.ParentEntity.Hours;
                if (!this.ExcludedFields.Contains(Fields.Minutes) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Minutes) ))
                    template.Minutes = this.ParentEntity.Minutes;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus) ))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.TransactionCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionCode) ))
                    template.TransactionCode = this.ParentEntity.TransactionCode;
            }

            public ZaltatoServiceContractTran AsZaltatoServiceContractTran()
            {
                ZaltatoServiceContractTran ret;
                // With a context, the new record comes from
                // GetNewZaltatoServiceContractTran(false, true); without one, the bare constructor
                // leaves all fields that are not copied at their type defaults.
                if (this.ParentEntity.ParentContext != null)
                    ret = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServiceContractTran(false, true);
                else
                    ret = new ZaltatoServiceContractTran();
                // Runs after creation, so each copied value overwrites what the new instance
                // started with.
                this.Into(ret);
                return ret;
            }
        }

#endregion

    }
}
