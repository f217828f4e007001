/*
 * Maps one row of the dmestruc table to an entity object whose properties are tied to columns by
 * attributes. Each column also has a compile-time-blocked alias named after the raw column. A new
 * record is built in order: the context is stored, then optional defaults, then an optional new
 * RecordId. Copying goes through a request object from CopyRecord. The caller can narrow it with
 * WithFields or ExceptFields and must finish with Into or AsZaltatoEquipmentComponent. Only those
 * two calls read the source and write the target, checking each Fields member against the include
 * and exclude lists.
 */
using System;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Schema information for table [dmestruc]
    /// </summary>
    [Table("dmestruc")]    
    public class ZaltatoEquipmentComponent : CoreModelClass
    {                                       
        /// <summary>
        /// Returns TableName from mapped class.
        /// </summary>
        public override string GetTableName()
        {
            // This string must match the Table attribute on the class and the value from
            // GetDatabaseTableName. Changing one without the others makes the instance and static
            // lookups name different tables.
            return "dmestruc";
        }
    
        /// <summary>
        /// Returns TableName from mapped class.
        /// </summary>   
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName, so the table name can be read without creating an
            // entity.
            return "dmestruc";
        }
        
        /// <summary>
        /// Constructs a new instance of <see cref="ZaltatoEquipmentComponent"/> entity
        /// </summary> 
        public ZaltatoEquipmentComponent()
        {            
        }
        
        /// <summary>
        /// Constructs a new instance of <see cref="ZaltatoEquipmentComponent"/> entity
        /// </summary>     
        public ZaltatoEquipmentComponent(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first so that later steps run with it set, and so that
            // AsZaltatoEquipmentComponent can later create copies through it.
            ParentContext = parentContext;

            // Defaults are applied before the new RecordId is set. With both flags false the
            // object has only its context, and every property keeps its CLR default (strings null,
            // numbers zero, dates null or MinValue).
            if (setDefaultValues)
            {                
                // This fills dmestrucItem, the string columns, both record dates and RecordStatus.
                // Other fields, such as ComponentQuantity and dmestrucEquipmentId, stay at zero or
                // null.
                SetDefaultValues();
            }

            if (setRecordNewId)
            {
                // RecordId is a separate key from dmestrucItem, and this call touches only
                // RecordId. A caller that wants both new values must pass true for both flags.
                SetNewRecordId();
            }
        }

        /// <summary>
        /// Use this method to set the default values for each field
        /// </summary>  
        public void SetDefaultValues()
        {
            // A copy made through CopyRecord overwrites this value with the source's dmestrucItem
            // unless Fields.dmestrucItem is excluded. For example,
            // CopyRecord().ExceptFields(Fields.dmestrucItem).Into(target) keeps the target's own
            // value.
            dmestrucItem = JxNewId();
            // Strings are set to empty rather than left null, so code reading a freshly defaulted
            // record gets "" from each of these string columns.
            ComponentPartCode = "";
            ComponentTraceableId = "";
            ComponentReference = "";
            ComponentPartDescription = "";
            ComponentComments = "";
            SoftwareRevisionNumber = "";
            DocketReference = "";
            ServiceLevelCodes = "";
            ChangeHistoryText = "";
            // dmestrucStockReference is set here with the other strings, even though it does not
            // carry the Component prefix.
            dmestrucStockReference = "";
            // Both record dates are filled, and the OperaRequired attributes on these two
            // properties ask for a date. A record built without defaults leaves them at
            // DateTime.MinValue.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 is what RecordStatusType reads back as Active, so a defaulted record
            // starts active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Allows the caller to change the RecordId value.
        /// </summary>
        public void SetNewRecordId()
        {
            // This can be called again at any time to replace RecordId on an existing object.
            // Nothing else in this class changes when it is called.
            RecordId = NewId();
        }

        /// <summary>
        /// Creates a new instance of <see cref="ZaltatoEquipmentComponent"/> entity and copies the values
        /// </summary>     
        public ZaltatoEquipmentComponentCopyRecordRequest CopyRecord()
        {
            // This returns a request that has not copied anything yet. Nothing is copied until
            // Into or AsZaltatoEquipmentComponent is called on it.
            return new ZaltatoEquipmentComponentCopyRecordRequest(this);
        }

        /// <summary>
        /// Field [estrucid]
        /// </summary>
        [Column("estrucid")]
        [Display(Name = "estrucid")]
        public virtual int dmestrucItem { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'dmestrucItem' instead.", true)]
        public virtual int _estrucid { get; set; }

        /// <summary>
        /// Field [eregid]
        /// </summary>
        [Column("eregid")]
        [Display(Name = "eregid")]
        public virtual int dmestrucEquipmentId { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'dmestrucEquipmentId' instead.", true)]
        public virtual int _eregid { get; set; }

        /// <summary>
        /// Field [partcode]
        /// </summary>
        [Column("partcode")]
        [Display(Name = "Component Part Code")]
        public virtual string ComponentPartCode { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentPartCode' instead.", true)]
        public virtual string _partcode { get; set; }

        /// <summary>
        /// Field [serialno]
        /// </summary>
        [Column("serialno")]
        [Display(Name = "Component Traceable Id")]
        public virtual string ComponentTraceableId { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentTraceableId' instead.", true)]
        public virtual string _serialno { get; set; }

        /// <summary>
        /// Field [quantity]
        /// </summary>
        [Column("quantity")]
        [Display(Name = "Component Quantity")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ComponentQuantity { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentQuantity' instead.", true)]
        public virtual decimal _quantity { get; set; }

        /// <summary>
        /// Field [reference]
        /// </summary>
        [Column("reference")]
        [Display(Name = "Component Reference")]
        public virtual string ComponentReference { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentReference' instead.", true)]
        public virtual string _reference { get; set; }

        /// <summary>
        /// Field [partdesc]
        /// </summary>
        [Column("partdesc")]
        [Display(Name = "Component Part Description")]
        public virtual string ComponentPartDescription { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentPartDescription' instead.", true)]
        public virtual string _partdesc { get; set; }

        /// <summary>
        /// Field [comments]
        /// </summary>
        [Column("comments")]
        [Display(Name = "Component Comments")]
        public virtual string ComponentComments { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentComments' instead.", true)]
        public virtual string _comments { get; set; }

        /// <summary>
        /// Field [createdon]
        /// </summary>
        [Column("createdon")]
        [Display(Name = "Component Created On")]
        public virtual DateTime? ComponentCreatedOn { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentCreatedOn' instead.", true)]
        public virtual DateTime? _createdon { get; set; }

        /// <summary>
        /// Field [createdid]
        /// </summary>
        [Column("createdid")]
        [Display(Name = "Component Created By")]
        public virtual int ComponentCreatedBy { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentCreatedBy' instead.", true)]
        public virtual int _createdid { get; set; }

        /// <summary>
        /// Field [changedon]
        /// </summary>
        [Column("changedon")]
        [Display(Name = "Component Changed On")]
        public virtual DateTime? ComponentChangedOn { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentChangedOn' instead.", true)]
        public virtual DateTime? _changedon { get; set; }

        /// <summary>
        /// Field [lactive]
        /// </summary>
        [Column("lactive")]
        [Display(Name = "Component Active")]
        public virtual bool ComponentActive { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentActive' instead.", true)]
        public virtual bool _lactive { get; set; }

        /// <summary>
        /// Field [softrev]
        /// </summary>
        [Column("softrev")]
        [Display(Name = "Software Revision No.")]
        public virtual string SoftwareRevisionNumber { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'SoftwareRevisionNumber' instead.", true)]
        public virtual string _softrev { get; set; }

        /// <summary>
        /// Field [helpid]
        /// </summary>
        [Column("helpid")]
        [Display(Name = "Helpdesk ID")]
        public virtual int dmestrucHelpdeskId { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'dmestrucHelpdeskId' instead.", true)]
        public virtual int _helpid { get; set; }

        /// <summary>
        /// Field [docketno]
        /// </summary>
        [Column("docketno")]
        [Display(Name = "Docket Reference")]
        public virtual string DocketReference { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'DocketReference' instead.", true)]
        public virtual string _docketno { get; set; }

        /// <summary>
        /// Field [effdate]
        /// </summary>
        [Column("effdate")]
        [Display(Name = "Component Effective Date")]
        public virtual DateTime? ComponentEffectiveDate { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ComponentEffectiveDate' instead.", true)]
        public virtual DateTime? _effdate { get; set; }

        /// <summary>
        /// Field [servcode]
        /// </summary>
        [Column("servcode")]
        [Display(Name = "Service Level Codes")]
        public virtual string ServiceLevelCodes { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ServiceLevelCodes' instead.", true)]
        public virtual string _servcode { get; set; }

        /// <summary>
        /// Field [histtext]
        /// </summary>
        [Column("histtext")]
        [Display(Name = "Change History Text")]
        public virtual string ChangeHistoryText { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'ChangeHistoryText' instead.", true)]
        public virtual string _histtext { get; set; }

        /// <summary>
        /// Field [warrexp]
        /// </summary>
        [Column("warrexp")]
        [Display(Name = "Warranty Expiry Date")]
        public virtual DateTime? dmestrucWarrantyExpiryDate { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'dmestrucWarrantyExpiryDate' instead.", true)]
        public virtual DateTime? _warrexp { get; set; }

        /// <summary>
        /// Field [stockref]
        /// </summary>
        [Column("stockref")]
        [Display(Name = "Stock Reference")]
        public virtual string dmestrucStockReference { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'dmestrucStockReference' instead.", true)]
        public virtual string _stockref { get; set; }

        /// <summary>
        /// Field [loperanet]
        /// </summary>
        [Column("loperanet")]
        [Display(Name = "OperaNet Component")]
        public virtual bool OperanetComponent { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'OperanetComponent' instead.", true)]
        public virtual bool _loperanet { get; set; }

        /// <summary>
        /// Field [datecreated]
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Field [datemodified]
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Field [state]
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <remarks/>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Record status expressed as <see cref="RecordStatusTypes"/>
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // The getter maps the stored short to the enum. For example, 1 gives Active, 2 gives
            // Deleted and 3 gives Transaction. Any other value, such as 0 on an object built
            // without defaults, gives UnknownType.
            get
            {
                // These locals are typed short so each comparison is made against RecordStatus as
                // the same type.
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                if (RecordStatus == active)
                {
                    return RecordStatusTypes.Active;
                }
                else if (RecordStatus == deleted)
                {
                    return RecordStatusTypes.Deleted;
                }
                else if (RecordStatus == transaction)
                {
                    return RecordStatusTypes.Transaction;
                }
                else
                {
                    return RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted write to RecordStatus. Assigning Transaction or UnknownType
            // leaves RecordStatus as it was, so reading RecordStatusType back afterwards returns
            // the earlier status.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // The numbers written here match those the getter tests, so setting Active
                        // and then reading gives Active again.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Support object for copying entity records
        /// </summary>  
        public class ZaltatoEquipmentComponentCopyRecordRequest
        {
            /// <summary>
            /// This is the source record whose values Into reads. It is fixed when the request is
            /// built by CopyRecord.
            /// </summary>
            private ZaltatoEquipmentComponent ParentEntity {get;set;}
            private ZaltatoEquipmentComponent TemplateSalesAccount {get;set;}

            /// <summary>
            /// An empty include list means every field qualifies. A non-empty list restricts
            /// copying to its members.
            /// </summary>
            private List<Fields> IncludedFields {get;set;} = new List<Fields>();
            /// <summary>
            /// Exclusion is checked first in Into. A field in both lists is therefore never copied:
            /// WithFields(A, B).ExceptFields(B) copies only A.
            /// </summary>
            private List<Fields> ExcludedFields {get;set;} = new List<Fields>();

            /// <summary>
            /// The constructor only stores the source. The lists start empty, so an unfiltered
            /// request copies every Fields member.
            /// </summary>
            public ZaltatoEquipmentComponentCopyRecordRequest(ZaltatoEquipmentComponent entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the whole include list, so a second WithFields call discards the
            /// first call's fields. The first argument ensures at least one field is given. Order
            /// and duplicates make no difference, because Into only uses Contains. Passing an
            /// explicit null array makes ToList throw.
            /// </summary>
            public ZaltatoEquipmentComponentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList<Fields>();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// This behaves like WithFields, replacing the exclude list on each call. The method
            /// returns the same request so it can be chained before Into or
            /// AsZaltatoEquipmentComponent.
            /// </summary>
            public ZaltatoEquipmentComponentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList<Fields>();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each of the 22 Fields members has one line here that copies the matching property
            /// when it is not excluded and when the include list is empty or contains it. For
            /// example, WithFields(Fields.ComponentPartCode, Fields.ComponentQuantity) copies just
            /// those two values, and every other property of the target is left untouched.
            /// RecordCreationDate, RecordLastModifiedDate and RecordId have no Fields member, so
            /// the target always keeps its own values for them. The target must not be null.
            /// </summary>
            public void Into(ZaltatoEquipmentComponent template)
            {      
                // Every line repeats the same test. A new column needs both a Fields member and a
                // line here, or it is never copied.
                if ((!ExcludedFields.Contains(Fields.ChangeHistoryText)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangeHistoryText))) { template.ChangeHistoryText = ParentEntity.ChangeHistoryText; };
                if ((!ExcludedFields.Contains(Fields.ComponentActive)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentActive))) { template.ComponentActive = ParentEntity.ComponentActive; };
                if ((!ExcludedFields.Contains(Fields.ComponentChangedOn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentChangedOn))) { template.ComponentChangedOn = ParentEntity.ComponentChangedOn; };
                if ((!ExcludedFields.Contains(Fields.ComponentComments)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentComments))) { template.ComponentComments = ParentEntity.ComponentComments; };
                if ((!ExcludedFields.Contains(Fields.ComponentCreatedBy)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentCreatedBy))) { template.ComponentCreatedBy = ParentEntity.ComponentCreatedBy; };
                if ((!ExcludedFields.Contains(Fields.ComponentCreatedOn)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentCreatedOn))) { template.ComponentCreatedOn = ParentEntity.ComponentCreatedOn; };
                if ((!ExcludedFields.Contains(Fields.ComponentEffectiveDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentEffectiveDate))) { template.ComponentEffectiveDate = ParentEntity.ComponentEffectiveDate; };
                if ((!ExcludedFields.Contains(Fields.ComponentPartCode)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentPartCode))) { template.ComponentPartCode = ParentEntity.ComponentPartCode; };
                if ((!ExcludedFields.Contains(Fields.ComponentPartDescription)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentPartDescription))) { template.ComponentPartDescription = ParentEntity.ComponentPartDescription; };
                // The decimal is copied as is, and the Range attribute on ComponentQuantity is not
                // checked here.
                if ((!ExcludedFields.Contains(Fields.ComponentQuantity)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentQuantity))) { template.ComponentQuantity = ParentEntity.ComponentQuantity; };
                if ((!ExcludedFields.Contains(Fields.ComponentReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentReference))) { template.ComponentReference = ParentEntity.ComponentReference; };
                if ((!ExcludedFields.Contains(Fields.ComponentTraceableId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentTraceableId))) { template.ComponentTraceableId = ParentEntity.ComponentTraceableId; };
                if ((!ExcludedFields.Contains(Fields.dmestrucEquipmentId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmestrucEquipmentId))) { template.dmestrucEquipmentId = ParentEntity.dmestrucEquipmentId; };
                if ((!ExcludedFields.Contains(Fields.dmestrucHelpdeskId)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmestrucHelpdeskId))) { template.dmestrucHelpdeskId = ParentEntity.dmestrucHelpdeskId; };
                // This copies the source's dmestrucItem by default, so an unfiltered copy shares
                // this value with the source.
                if ((!ExcludedFields.Contains(Fields.dmestrucItem)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmestrucItem))) { template.dmestrucItem = ParentEntity.dmestrucItem; };
                if ((!ExcludedFields.Contains(Fields.dmestrucStockReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmestrucStockReference))) { template.dmestrucStockReference = ParentEntity.dmestrucStockReference; };
                if ((!ExcludedFields.Contains(Fields.dmestrucWarrantyExpiryDate)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.dmestrucWarrantyExpiryDate))) { template.dmestrucWarrantyExpiryDate = ParentEntity.dmestrucWarrantyExpiryDate; };
                if ((!ExcludedFields.Contains(Fields.DocketReference)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocketReference))) { template.DocketReference = ParentEntity.DocketReference; };
                if ((!ExcludedFields.Contains(Fields.OperanetComponent)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OperanetComponent))) { template.OperanetComponent = ParentEntity.OperanetComponent; };
                // The raw short is copied rather than RecordStatusType, so statuses such as 3,
                // which the enum setter cannot write, still carry over.
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; };
                if ((!ExcludedFields.Contains(Fields.ServiceLevelCodes)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceLevelCodes))) { template.ServiceLevelCodes = ParentEntity.ServiceLevelCodes; };
                if ((!ExcludedFields.Contains(Fields.SoftwareRevisionNumber)) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoftwareRevisionNumber))) { template.SoftwareRevisionNumber = ParentEntity.SoftwareRevisionNumber; };
            }

            /// <summary>
            /// Copy this <see cref="ZaltatoEquipmentComponent"/> entity to a new instance and return.
            /// </summary>  
            public ZaltatoEquipmentComponent AsZaltatoEquipmentComponent()
            {
                // The new object comes from the source's context when there is one, so the copy is
                // tied to the same database context.
                ZaltatoEquipmentComponent tempZaltatoEquipmentComponent;
                
                if (ParentEntity.ParentContext != null)
                {
                    // The context's factory is called with false and true. The copy then
                    // overwrites every field that passes the filters, whatever the factory set.
                    tempZaltatoEquipmentComponent = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoEquipmentComponent(false, true);
                }
                else
                {
                    // Without a context, the parameterless constructor sets no defaults and no
                    // RecordId. Fields filtered out of the copy stay at their CLR defaults, for
                    // example null strings and zero numbers.
                    tempZaltatoEquipmentComponent = new ZaltatoEquipmentComponent();
                }

                // Into applies the same include and exclude lists that were set on this request.
                Into(tempZaltatoEquipmentComponent);

                // The returned object is separate from the source. Later changes to either one do
                // not affect the other.
                return tempZaltatoEquipmentComponent;
            }            
        }
                
        /// <remarks/>
        public enum Fields
        {
            /// <summary>
            /// Each member names the property of the same name that Into copies. Their order has no
            /// effect, because the lists are only searched with Contains.
            /// </summary>
            ChangeHistoryText,
            ComponentActive,
            ComponentChangedOn,
            ComponentComments,
            ComponentCreatedBy,
            ComponentCreatedOn,
            ComponentEffectiveDate,
            ComponentPartCode,
            ComponentPartDescription,
            ComponentQuantity,
            ComponentReference,
            ComponentTraceableId,
            /// <summary>
            /// Members with the dmestruc prefix select the properties of the same names, just as
            /// the Component members do.
            /// </summary>
            dmestrucEquipmentId,
            dmestrucHelpdeskId,
            dmestrucItem,
            dmestrucStockReference,
            dmestrucWarrantyExpiryDate,
            DocketReference,
            OperanetComponent,
            /// <summary>
            /// RecordStatus is the only status member. Selecting it copies the stored short, and
            /// there is no separate entry for RecordStatusType.
            /// </summary>
            RecordStatus,
            ServiceLevelCodes,
            /// <summary>
            /// This is the last of the 22 members, one for each copy line in Into.
            /// </summary>
            SoftwareRevisionNumber,
        }
    }
}
