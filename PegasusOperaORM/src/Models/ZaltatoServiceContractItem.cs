/*
 * Maps one row of the dmservitem table to a model whose properties carry column names, display
 * labels and validation ranges, and lets a caller copy chosen fields from one item to another.
 * CopyRecord wraps the source item in a request object. WithFields and ExceptFields set which
 * Fields members pass, and then Into or AsZaltatoServiceContractItem does the assignments.
 * RecordId, RecordCreationDate and RecordLastModifiedDate are never copied, because they have no
 * Fields member and no line in Into. RecordStatusType reads and writes the numeric RecordStatus
 * column as an enum and has no column of its own.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the string returned by both GetTableName and
    /// GetDatabaseTableName, since all three name the same table.
    /// </summary>
    [Table("dmservitem")]
    public class ZaltatoServiceContractItem : Core.CoreModelClass
    {

        /// <summary>
        /// Instance override of the base class's table lookup. It returns the same literal as the
        /// static GetDatabaseTableName, which serves callers that have no instance.
        /// </summary>
        public override string GetTableName()
        {
            return "dmservitem";
        }

        public static string GetDatabaseTableName()
        {
            return "dmservitem";
        }

        /// <summary>
        /// Leaves every property at its type default: strings null, numbers 0, booleans false,
        /// non-nullable dates at DateTime.MinValue and nullable dates null. It does not set
        /// ParentContext.
        /// </summary>
        public ZaltatoServiceContractItem()
        {
        }

        /// <summary>
        /// Keeps the company context so AsZaltatoServiceContractItem can later create copies through
        /// it instead of with the plain constructor.
        /// </summary>
        public ZaltatoServiceContractItem(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored whatever the flags are. The two flags are independent, so
            // passing false for both gives an item holding only the context, with type-default
            // values.
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the text columns to empty strings rather than leaving them null, stamps both record
        /// dates from Now(), and sets RecordStatus to 1, which RecordStatusType reads as Active.
        /// Numeric, boolean and nullable date columns are not touched and keep whatever they held.
        /// </summary>
        public void SetDefaultValues()
        {
dmservitemItem = JxNewId();
BillingDescription = "";
dmservitemProductType = "";
dmservitemComments = "";
dmservitemSalesAnalysisCode = "";
dmservitemForeignCurrencyCode = "";
RecordCreationDate = Now();
RecordLastModifiedDate = Now();
RecordStatus = 1;
        }

        /// <summary>
        /// Kept apart from SetDefaultValues so the constructor can give a new RecordId without
        /// resetting the fields, or reset the fields without a new RecordId.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Nothing is copied here. The request keeps a reference to this item and reads its values
        /// only when Into runs, so changes made to this item before then are carried into the copy.
        /// </summary>
        public ZaltatoServiceContractItemCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServiceContractItemCopyRecordRequest(this);
        }

        /// <summary>
        /// Built by CopyRecord. Choose fields with WithFields or ExceptFields, then either write
        /// them onto an existing item with Into or build a new one with AsZaltatoServiceContractItem.
        /// </summary>
        public class ZaltatoServiceContractItemCopyRecordRequest
        {
            private ZaltatoServiceContractItem ParentEntity { get; set; }
            private ZaltatoServiceContractItem TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no inclusion filter: every field passes unless it is excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public ZaltatoServiceContractItemCopyRecordRequest(ZaltatoServiceContractItem entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Replaces the inclusion list instead of adding to it, so
            /// CopyRecord().WithFields(A).WithFields(B) copies only B. The required first parameter
            /// means a call cannot pass an empty list, which would otherwise mean all fields.
            /// </summary>
            public ZaltatoServiceContractItemCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list. Exclusion wins over inclusion:
            /// WithFields(LastValue, ManualValue).ExceptFields(ManualValue) copies only LastValue.
            /// </summary>
            public ZaltatoServiceContractItemCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each line applies the same test to one Fields member. A member is skipped if it is
            /// excluded; otherwise it is copied when no inclusion list is set or when it is on that
            /// list. Values are assigned straight from the source, so a null string or a null date
            /// overwrites the target. A new column is copied only if it gets both a Fields member
            /// and a matching line here.
            /// </summary>
            public void Into(ZaltatoServiceContractItem template)
            {

                    if(!ExcludedFields.Contains(Fields.BillingDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BillingDescription))) template.BillingDescription = ParentEntity.BillingDescription;
    if(!ExcludedFields.Contains(Fields.CalculateValueFromEquipment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalculateValueFromEquipment))) template.CalculateValueFromEquipment = ParentEntity.CalculateValueFromEquipment;
    if(!ExcludedFields.Contains(Fields.DateChanged) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateChanged))) template.DateChanged = ParentEntity.DateChanged;
    if(!ExcludedFields.Contains(Fields.dmservitemComments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemComments))) template.dmservitemComments = ParentEntity.dmservitemComments;
    if(!ExcludedFields.Contains(Fields.dmservitemContractId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemContractId))) template.dmservitemContractId = ParentEntity.dmservitemContractId;
    if(!ExcludedFields.Contains(Fields.dmservitemEndDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemEndDate))) template.dmservitemEndDate = ParentEntity.dmservitemEndDate;
    if(!ExcludedFields.Contains(Fields.dmservitemEquipmentId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemEquipmentId))) template.dmservitemEquipmentId = ParentEntity.dmservitemEquipmentId;
    if(!ExcludedFields.Contains(Fields.dmservitemForeignCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemForeignCurrencyCode))) template.dmservitemForeignCurrencyCode = ParentEntity.dmservitemForeignCurrencyCode;
    if(!ExcludedFields.Contains(Fields.dmservitemForeignCurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemForeignCurrencyDecimals))) template.dmservitemForeignCurrencyDecimals = ParentEntity.dmservitemForeignCurrencyDecimals;
    if(!ExcludedFields.Contains(Fields.dmservitemForeignCurrencyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemForeignCurrencyRate))) template.dmservitemForeignCurrencyRate = ParentEntity.dmservitemForeignCurrencyRate;
    // dmservitemItem is copied too unless excluded, so a new record made by
    // AsZaltatoServiceContractItem takes the source's item value and replaces the one
    // SetDefaultValues gave it.
    if(!ExcludedFields.Contains(Fields.dmservitemItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemItem))) template.dmservitemItem = ParentEntity.dmservitemItem;
    if(!ExcludedFields.Contains(Fields.dmservitemProductType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemProductType))) template.dmservitemProductType = ParentEntity.dmservitemProductType;
    if(!ExcludedFields.Contains(Fields.dmservitemSalesAnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemSalesAnalysisCode))) template.dmservitemSalesAnalysisCode = ParentEntity.dmservitemSalesAnalysisCode;
    if(!ExcludedFields.Contains(Fields.dmservitemStartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmservitemStartDate))) template.dmservitemStartDate = ParentEntity.dmservitemStartDate;
    if(!ExcludedFields.Contains(Fields.ForeignCurrencyLastValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyLastValue))) template.ForeignCurrencyLastValue = ParentEntity.ForeignCurrencyLastValue;
    if(!ExcludedFields.Contains(Fields.ForeignCurrencyManualValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyManualValue))) template.ForeignCurrencyManualValue = ParentEntity.ForeignCurrencyManualValue;
    if(!ExcludedFields.Contains(Fields.LastValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastValue))) template.LastValue = ParentEntity.LastValue;
    if(!ExcludedFields.Contains(Fields.ManualValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ManualValue))) template.ManualValue = ParentEntity.ManualValue;
    if(!ExcludedFields.Contains(Fields.PriceChangedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PriceChangedBy))) template.PriceChangedBy = ParentEntity.PriceChangedBy;
    if(!ExcludedFields.Contains(Fields.QuantityAndUnitPriceToSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAndUnitPriceToSop))) template.QuantityAndUnitPriceToSop = ParentEntity.QuantityAndUnitPriceToSop;
    // RecordStatus is copied by default and overwrites whatever status the target already had. For
    // example, copying from an item with status 2 gives the target status 2.
    if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            }

            /// <summary>
            /// When the source has a context, the new item comes from that context's
            /// GetNewZaltatoServiceContractItem, called with false and true. Without a context, it
            /// comes from the parameterless constructor, which sets no defaults and no RecordId.
            /// Into then fills in the selected fields, so any field left out by the filters keeps
            /// the value the new item started with.
            /// </summary>
            public ZaltatoServiceContractItem AsZaltatoServiceContractItem()
            {
                var entity = ParentEntity.ParentContext != null ? ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoServiceContractItem(false, true) : new ZaltatoServiceContractItem();
                Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// One member for each property that Into can copy, numbered in the alphabetical order of
        /// the names. The record id and the two record dates have no member.
        /// </summary>
        public enum Fields
        {
            BillingDescription = 0,
            CalculateValueFromEquipment = 1,
            DateChanged = 2,
            dmservitemComments = 3,
            dmservitemContractId = 4,
            dmservitemEndDate = 5,
            dmservitemEquipmentId = 6,
            dmservitemForeignCurrencyCode = 7,
            dmservitemForeignCurrencyDecimals = 8,
            dmservitemForeignCurrencyRate = 9,
            dmservitemItem = 10,
            dmservitemProductType = 11,
            dmservitemSalesAnalysisCode = 12,
            dmservitemStartDate = 13,
            ForeignCurrencyLastValue = 14,
            ForeignCurrencyManualValue = 15,
            LastValue = 16,
            ManualValue = 17,
            PriceChangedBy = 18,
            QuantityAndUnitPriceToSop = 19,
            RecordStatus = 20    }

        /// <summary>
        /// Column gives the database column name. The property name differs from that column name
        /// and from the Display label.
        /// </summary>
        [Column("servitemid"),Display(Name="servitemid")]
        public virtual int dmservitemItem { get; set; }
        /// <summary>
        /// Each underscored twin is excluded from mapping. Because the second Obsolete argument is
        /// true, any reference to the twin fails to build, and the message points to the named
        /// property instead.
        /// </summary>
        [NotMapped,Obsolete("Use property 'dmservitemItem' instead.", true)]
        public virtual int _servitemid { get; set; }
        [Column("servid"),Display(Name="servid")]
        public virtual int dmservitemContractId { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemContractId' instead.", true)]
        public virtual int _servid { get; set; }
        [Column("calcvalue"),Display(Name="Calculate Value")]
        public virtual bool CalculateValueFromEquipment { get; set; }
        [NotMapped,Obsolete("Use property 'CalculateValueFromEquipment' instead.", true)]
        public virtual bool _calcvalue { get; set; }
        [Column("eregid"),Display(Name="Equipment Id")]
        public virtual int dmservitemEquipmentId { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemEquipmentId' instead.", true)]
        public virtual int _eregid { get; set; }
        [Column("invdesc"),Display(Name="Invoice Description")]
        public virtual string BillingDescription { get; set; }
        [NotMapped,Obsolete("Use property 'BillingDescription' instead.", true)]
        public virtual string _invdesc { get; set; }
        /// <summary>
        /// The Range bounds are written as strings and parsed as decimals. They are checked only
        /// when DataAnnotations validation runs, not when the property is assigned.
        /// </summary>
        [Column("value"),Display(Name="Manual Value"),Range(typeof(decimal),"-99999999999","999999999999",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ManualValue { get; set; }
        [NotMapped,Obsolete("Use property 'ManualValue' instead.", true)]
        public virtual decimal _value { get; set; }
        [Column("prodtype"),Display(Name="Product Type")]
        public virtual string dmservitemProductType { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemProductType' instead.", true)]
        public virtual string _prodtype { get; set; }
        [Column("comments"),Display(Name="Comments")]
        public virtual string dmservitemComments { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemComments' instead.", true)]
        public virtual string _comments { get; set; }
        [Column("sanalysis"),Display(Name="Sales Analysis Code")]
        public virtual string dmservitemSalesAnalysisCode { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemSalesAnalysisCode' instead.", true)]
        public virtual string _sanalysis { get; set; }
        [Column("startdate"),Display(Name="Start Date")]
        public virtual DateTime? dmservitemStartDate { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemStartDate' instead.", true)]
        public virtual DateTime? _startdate { get; set; }
        [Column("enddate"),Display(Name="End Date")]
        public virtual DateTime? dmservitemEndDate { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemEndDate' instead.", true)]
        public virtual DateTime? _enddate { get; set; }
        [Column("fcurr"),Display(Name="Foreign Currency Code")]
        public virtual string dmservitemForeignCurrencyCode { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemForeignCurrencyCode' instead.", true)]
        public virtual string _fcurr { get; set; }
        [Column("fcrate"),Display(Name="Foreign Currency Rate"),Range(typeof(decimal),"-9999999999","99999999999",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal dmservitemForeignCurrencyRate { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemForeignCurrencyRate' instead.", true)]
        public virtual decimal _fcrate { get; set; }
        /// <summary>
        /// Stored as a decimal, but Range limits it to whole-number bounds of 0 through 9.
        /// </summary>
        [Column("fcdec"),Display(Name="Foreign Currency Decimals"),Range(typeof(decimal),"0","9",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal dmservitemForeignCurrencyDecimals { get; set; }
        [NotMapped,Obsolete("Use property 'dmservitemForeignCurrencyDecimals' instead.", true)]
        public virtual decimal _fcdec { get; set; }
        [Column("fcvalue"),Display(Name="Foreign Currency Manual Value"),Range(typeof(decimal),"-999999999","9999999999",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyManualValue { get; set; }
        [NotMapped,Obsolete("Use property 'ForeignCurrencyManualValue' instead.", true)]
        public virtual decimal _fcvalue { get; set; }
        [Column("fclvalue"),Display(Name="Foreign Currency Last Value"),Range(typeof(decimal),"-999999999","9999999999",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyLastValue { get; set; }
        [NotMapped,Obsolete("Use property 'ForeignCurrencyLastValue' instead.", true)]
        public virtual decimal _fclvalue { get; set; }
        [Column("qtytosop"),Display(Name="Quantity & Unit Price To SOP")]
        public virtual bool QuantityAndUnitPriceToSop { get; set; }
        [NotMapped,Obsolete("Use property 'QuantityAndUnitPriceToSop' instead.", true)]
        public virtual bool _qtytosop { get; set; }
        [Column("lvalue"),Display(Name="Contract last price"),Range(typeof(decimal),"-99999999999","999999999999",ErrorMessage="Value is outside the range allowed for this field")]
        public virtual decimal LastValue { get; set; }
        [NotMapped,Obsolete("Use property 'LastValue' instead.", true)]
        public virtual decimal _lvalue { get; set; }
        [Column("ldate"),Display(Name="Contract price change date")]
        public virtual DateTime? DateChanged { get; set; }
        [NotMapped,Obsolete("Use property 'DateChanged' instead.", true)]
        public virtual DateTime? _ldate { get; set; }
        [Column("lpriceid"),Display(Name="Contract price change by")]
        public virtual int PriceChangedBy { get; set; }
        [NotMapped,Obsolete("Use property 'PriceChangedBy' instead.", true)]
        public virtual int _lpriceid { get; set; }
        /// <summary>
        /// SetDefaultValues fills this date and RecordLastModifiedDate, while the parameterless
        /// constructor leaves both at DateTime.MinValue.
        /// </summary>
        [Column("datecreated"),Display(Name="Date created"),OperaRequired(ErrorMessage="Date created must be specified",DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped,Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified"),Display(Name="Date modified"),OperaRequired(ErrorMessage="Date modified must be specified",DataType=OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped,Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Holds the raw status number behind RecordStatusType, where 1, 2 and 3 stand for Active,
        /// Deleted and Transaction.
        /// </summary>
        [Column("state"),Display(Name="State"),OperaRequired(ErrorMessage="State must be specified",DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped,Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Computed from RecordStatus and excluded from mapping, so it has no column. Reading and
        /// writing it both go through RecordStatus.
        /// </summary>
        [NotMapped,DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType { 
            get {
                var activeStatusId = (short)1;
                var deletedStatusId = (short)2;
                var transactionStatusId = (short)3;
                // For example, RecordStatus 3 reads as Transaction, while 0 or 4 read as
                // UnknownType.
                if(RecordStatus == activeStatusId)
                    return RecordStatusTypes.Active;
                else if(RecordStatus == deletedStatusId)
                    return RecordStatusTypes.Deleted;
                else if(RecordStatus == transactionStatusId)
                    return RecordStatusTypes.Transaction;
                else 
                    return RecordStatusTypes.UnknownType;
            } 
            set {
                // Writes back the same numbers the getter tests, so setting Deleted stores 2 and
                // reading the property afterwards gives Deleted.
                switch(value) {
                    case RecordStatusTypes.Active:
                    RecordStatus = 1;
                    break;
                    case RecordStatusTypes.Deleted:
                    RecordStatus = 2;
                    break;
                }
            } 
        }
    }

}
