/*
 * Maps one row of the "cghead" table to a goods-received-note header object, with one property per
 * column and a set of lines and a carrier attached. The constructors can set blank defaults and a
 * new record id. Before a save, PreSave copies the header's GrnReference onto its loaded lines.
 * CopyRecord starts a small builder that copies a chosen set of column values onto another header
 * or onto a newly made one, steered by the nested Fields enum. Computed properties turn the stored
 * short status and originator code into enum values and display text, and back.
 */
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    using System = global::System;
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and GetDatabaseTableName
    /// below; all three are separate literals and must be changed together.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("cghead")]
    [System.Diagnostics.DebuggerDisplay ("StockGRNHeader [GrnReference={GrnReference}]")]
    public class StockGRNHeader: Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass {
        /// <summary>
        /// The instance override and the static method return the same name, so callers that have
        /// only the type, not an instance, can still find the table.
        /// </summary>
        public override string GetTableName() { 
            return "cghead";
        }
        public static string GetDatabaseTableName() { 
            return "cghead";
        }
        public StockGRNHeader() {
        }
        /// <summary>
        /// ParentContext is stored before the optional steps run. AsStockGRNHeader later checks
        /// this same context to decide how to build a copy. Passing false for both flags leaves
        /// every string property null, and RecordId is not set here.
        /// </summary>
        public StockGRNHeader(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Text columns are set to empty strings rather than left null, which the
        /// GrnOriginator-based properties rely on because they call Trim on it. DeliveryDate,
        /// DateCreated and DateLastAmendment stay null and the two decimals stay zero. RecordStatus
        /// 1 reads back through RecordStatusType as Active, and an empty GrnOriginator reads as
        /// DirectReceipt.
        /// </summary>
        public void SetDefaultValues() {
            GrnReference = "";
            Status = "";
            CarrierReference = "";
            DeliveryTime = "";
            ReceiversUserId = "";
            DeliveryReference = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmended = "";
            Comments = "";
            GrnOriginator = "";
            ShippingReference = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
        /// <summary>
        /// Runs as the save hook for this entity and keeps every loaded line carrying the header's
        /// current GrnReference. For example, if GrnReference changes from "A1" to "B2" on a header
        /// with three loaded lines, all three lines get "B2" before the save.
        /// </summary>
        override internal void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context) {
            // Lines are updated only when the collection was actually loaded into the context and
            // is non-null. Lines that were never loaded are left alone by this method, so a
            // changed reference reaches them only if they are loaded first.
            if ((context.Entry(this).Collection(p => p.StockGRNLines).IsLoaded) && (StockGRNLines != null)) {
                foreach (var entity in StockGRNLines) {
                    entity.GrnReference = GrnReference;
                }
            }
        }
        /// <summary>
        /// Call this only when the record should get a fresh identity. Copies made through
        /// AsStockGRNHeader with no context have no id set by this class.
        /// </summary>
        public void SetNewRecordId() {
            RecordId = NewId();
        }
        /// <summary>
        /// Returns a builder bound to this entity as the source. A typical chain is
        /// CopyRecord().ExceptFields(Fields.GrnReference).Into(other), or it can end with
        /// AsStockGRNHeader() to get a new object.
        /// </summary>
        public StockGRNHeaderCopyRecordRequest CopyRecord() {
            return new StockGRNHeaderCopyRecordRequest(this);
        }
        /// <summary>
        /// Holds the source entity and two field filters until Into or AsStockGRNHeader applies
        /// them. A request can be reused, but each filter call replaces the earlier list of that
        /// kind.
        /// </summary>
        public class StockGRNHeaderCopyRecordRequest {
            private StockGRNHeader ParentEntity { get; set; }
            private StockGRNHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// When this list is empty, every field counts as included. Otherwise it works as a
            /// whitelist. ExcludedFields is checked first and always wins over it.
            /// </summary>
            private System.Collections.Generic.List<Fields> IncludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            private System.Collections.Generic.List<Fields> ExcludedFields { get; set; } = new System.Collections.Generic.List<Fields>();
            public StockGRNHeaderCopyRecordRequest(StockGRNHeader entity) {
                ParentEntity = entity;
            }
	        /// <summary>
	        /// The required first argument ensures the list is never left empty by this call, so an
	        /// empty IncludedFields always means no filter. Calling WithFields(Comments) and then
	        /// WithFields(Status) keeps only Status, because the list is replaced, not appended to.
	        /// Duplicate entries do no harm, since only Contains is used.
	        /// </summary>
	        public StockGRNHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields) { 
		        IncludedFields = fields.ToList();
		        IncludedFields.Add(field);
		        return this;
	        }
	        /// <summary>
	        /// Replaces any earlier exclusion list in the same way that WithFields replaces the
	        /// inclusion list.
	        /// </summary>
	        public StockGRNHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
		        ExcludedFields = fields.ToList();
		        ExcludedFields.Add(field);
		        return this;
	        }
            /// <summary>
            /// Copies each property named in Fields from the source onto the target when two
            /// conditions hold: the field is not excluded, and either no inclusion list exists or
            /// the field is in it. With WithFields(Comments, Status) and ExceptFields(Status), only
            /// Comments is copied. RecordId, the two record dates, StockGRNLines and Carrier have
            /// no Fields member and are never copied. The target's other properties are left as
            /// they were. Each added Fields member needs a matching line here.
            /// </summary>
            public void Into(StockGRNHeader template) {
                if ((!ExcludedFields.Contains(Fields.CarrierReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CarrierReference)))) template.CarrierReference = ParentEntity.CarrierReference;
                if ((!ExcludedFields.Contains(Fields.Comments)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Comments)))) template.Comments = ParentEntity.Comments;
                if ((!ExcludedFields.Contains(Fields.DateCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DateCreated)))) template.DateCreated = ParentEntity.DateCreated;
                if ((!ExcludedFields.Contains(Fields.DateLastAmendment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DateLastAmendment)))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if ((!ExcludedFields.Contains(Fields.DeliveryCharge)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DeliveryCharge)))) template.DeliveryCharge = ParentEntity.DeliveryCharge;
                if ((!ExcludedFields.Contains(Fields.DeliveryDate)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DeliveryDate)))) template.DeliveryDate = ParentEntity.DeliveryDate;
                if ((!ExcludedFields.Contains(Fields.DeliveryReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DeliveryReference)))) template.DeliveryReference = ParentEntity.DeliveryReference;
                if ((!ExcludedFields.Contains(Fields.DeliveryTime)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DeliveryTime)))) template.DeliveryTime = ParentEntity.DeliveryTime;
                if ((!ExcludedFields.Contains(Fields.DeliveryVat)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.DeliveryVat)))) template.DeliveryVat = ParentEntity.DeliveryVat;
                if ((!ExcludedFields.Contains(Fields.GrnOriginator)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.GrnOriginator)))) template.GrnOriginator = ParentEntity.GrnOriginator;
                if ((!ExcludedFields.Contains(Fields.GrnReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.GrnReference)))) template.GrnReference = ParentEntity.GrnReference;
                if ((!ExcludedFields.Contains(Fields.ReceiversUserId)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ReceiversUserId)))) template.ReceiversUserId = ParentEntity.ReceiversUserId;
                if ((!ExcludedFields.Contains(Fields.RecordStatus)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus)))) template.RecordStatus = ParentEntity.RecordStatus;
                if ((!ExcludedFields.Contains(Fields.ShippingReference)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ShippingReference)))) template.ShippingReference = ParentEntity.ShippingReference;
                if ((!ExcludedFields.Contains(Fields.Status)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Status)))) template.Status = ParentEntity.Status;
                if ((!ExcludedFields.Contains(Fields.TimeCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.TimeCreated)))) template.TimeCreated = ParentEntity.TimeCreated;
                if ((!ExcludedFields.Contains(Fields.TimeLastAmendment)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.TimeLastAmendment)))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if ((!ExcludedFields.Contains(Fields.UserCreated)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.UserCreated)))) template.UserCreated = ParentEntity.UserCreated;
                if ((!ExcludedFields.Contains(Fields.UserLastAmended)) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.UserLastAmended)))) template.UserLastAmended = ParentEntity.UserLastAmended;
            }
            /// <summary>
            /// With a context, the new header comes from the context's factory. Without one, the
            /// parameterless constructor is used, so any string field left out of the copy stays
            /// null and no record id is set.
            /// </summary>
            public StockGRNHeader AsStockGRNHeader() {
                var template = ParentEntity.ParentContext != null ? ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewStockGRNHeader(false, true) : new StockGRNHeader();
		        Into(template);
		        return template;
	        }
        }
        /// <summary>
        /// Required text column that PreSave pushes onto every loaded line, so changing it also
        /// changes the lines' references at save time.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GRN Reference" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "GRN Reference must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string GrnReference {get;set;}
        /// <summary>
        /// Each underscore-prefixed twin carries the raw column name, is not mapped to the table,
        /// and is marked Obsolete with error set to true. Any code that uses it fails to compile,
        /// which points callers to the named property.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'GrnReference' instead.", true)]
        public virtual string _ch_ref {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_status")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Status" )]
        public virtual string Status {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Status' instead.", true)]
        public virtual string _ch_status {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_dcref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Carrier Reference" )]
        public virtual string CarrierReference {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'CarrierReference' instead.", true)]
        public virtual string _ch_dcref {get;set;}
        /// <summary>
        /// Nullable in the type but marked required, so null passes the compiler and is only caught
        /// by validation. SetDefaultValues leaves it null.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_date")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Date" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Delivery Date must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.Nullable<System.DateTime> DeliveryDate {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryDate' instead.", true)]
        public virtual System.Nullable<System.DateTime> _ch_date {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_time")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Time" )]
        public virtual string DeliveryTime {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryTime' instead.", true)]
        public virtual string _ch_time {get;set;}
        /// <summary>
        /// The Range check accepts values between the two bounds, both included. It applies only
        /// when validation runs, not when the property is assigned.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_delchg")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Charge" )]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryCharge {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryCharge' instead.", true)]
        public virtual decimal _ch_delchg {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_vat")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery VAT" )]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DeliveryVat {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryVat' instead.", true)]
        public virtual decimal _ch_vat {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_user")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Receiver's User Id" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Receiver's User Id must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReceiversUserId {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ReceiversUserId' instead.", true)]
        public virtual string _ch_user {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_dref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Delivery Ref." )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Delivery Ref. must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DeliveryReference {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DeliveryReference' instead.", true)]
        public virtual string _ch_dref {get;set;}
        /// <summary>
        /// This is a separate column from RecordCreationDate below. Into copies this one but not
        /// the record creation and modification dates.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Created" )]
        public virtual System.Nullable<System.DateTime> DateCreated {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_crdate {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time Created" )]
        public virtual string TimeCreated {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Created" )]
        public virtual string UserCreated {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date Last Amendment" )]
        public virtual System.Nullable<System.DateTime> DateLastAmendment {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual System.Nullable<System.DateTime> _sq_amdate {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Time Last Amendment" )]
        public virtual string TimeLastAmendment {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "User Last Amended" )]
        public virtual string UserLastAmended {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("sq_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Comments" )]
        public virtual string Comments {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_creator")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GRN Originator" )]
        public virtual string GrnOriginator {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'GrnOriginator' instead.", true)]
        public virtual string _ch_creator {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("ch_shipref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Shipping Ref." )]
        public virtual string ShippingReference {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'ShippingReference' instead.", true)]
        public virtual string _ch_shipref {get;set;}
        /// <summary>
        /// Set by SetDefaultValues through Now and never touched by Into, so a copy keeps whatever
        /// value its constructor or factory gave it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.Column ("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified {get;set;}
        /// <summary>
        /// Raw stored state. Read and write it through RecordStatusType to get the 1/2/3 mapping
        /// used in this class.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column ("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State" )]
        [Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus {get;set;}
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state {get;set;}
        /// <summary>
        /// PreSave keeps each line's GrnReference in step with the header, but only when this
        /// collection is loaded.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Collection of G.R.N. Lines")]
        public virtual System.Collections.Generic.ICollection<StockGRNLine> StockGRNLines { get; set; }
        [System.ComponentModel.DataAnnotations.Display(Name = "Carrier")]
        public virtual StockCarrier Carrier {get;set;}
        [DelegateDecompiler.Computed]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction. Any other value, including 0 on
            // an instance built without defaults, reads as UnknownType.
            get { 
                short nActive = 1;
                short nDeleted = 2;
                short nTransaction = 3;
                if (RecordStatus == nActive) {
                    return  Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                } else if (RecordStatus == nDeleted) {
                    return  Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                } else if (RecordStatus == nTransaction) {
                    return  Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                } else return  Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
            // RecordStatus unchanged. For example, a record holding 1 that is set to Transaction
            // still reads back as Active.
            set { 
                switch(value) {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
        [DelegateDecompiler.Computed]
        [System.ComponentModel.DataAnnotations.Schema.NotMapped()]
        [System.ComponentModel.DataAnnotations.Display(Name = "GRN Originator")]
        public StockGRNHeaderGrnOriginatorEnums GrnOriginatorEnum { 
            // Compares the trimmed code, so "DGRN" padded with trailing spaces still reads as
            // GRNReceipts, and an all-space value reads as DirectReceipt. GrnOriginator must be
            // non-null here, since Trim is called on it; SetDefaultValues guarantees this by
            // setting an empty string.
            get {
                if (GrnOriginator.Trim() == "") {
                    return StockGRNHeaderGrnOriginatorEnums.DirectReceipt; 
                } else if (GrnOriginator.Trim() == "DRCPT") { 
                    return StockGRNHeaderGrnOriginatorEnums.DirectReceipts;
                } else if (GrnOriginator.Trim() == "DGRN") { 
                    return StockGRNHeaderGrnOriginatorEnums.GRNReceipts;
                } else if (GrnOriginator.Trim() == "DPOP") { 
                    return StockGRNHeaderGrnOriginatorEnums.POPReceipts;
                } else return StockGRNHeaderGrnOriginatorEnums.Unknown;
            }
            // Writes the unpadded code for the four known values. Setting Unknown leaves
            // GrnOriginator as it was, so an unrecognised stored code keeps its value.
            set { 
                switch (value) {
                    case StockGRNHeaderGrnOriginatorEnums.DirectReceipt:
                        GrnOriginator = "" ;
                        break;
                    case StockGRNHeaderGrnOriginatorEnums.DirectReceipts:
                        GrnOriginator = "DRCPT" ;
                        break;
                    case StockGRNHeaderGrnOriginatorEnums.GRNReceipts:
                        GrnOriginator = "DGRN" ;
                        break;
                    case StockGRNHeaderGrnOriginatorEnums.POPReceipts:
                        GrnOriginator = "DPOP" ;
                        break;
                }
            }
        }
        [DelegateDecompiler.Computed]
        [System.ComponentModel.DataAnnotations.Display(Name = "GRN Originator")]
        public virtual string GrnOriginatorDisplayText {
            // Uses the same trimmed-code tests as GrnOriginatorEnum but returns a label, and an
            // unrecognised code gives an empty string instead of Unknown. A new code must be added
            // to both properties and to the enum setter so they stay consistent.
            get {
                if (GrnOriginator.Trim() == "") {
                    return "Direct Receipt"; 
                } else if (GrnOriginator.Trim() == "DRCPT") { 
                    return "Direct Receipts"; 
                } else if (GrnOriginator.Trim() == "DGRN") { 
                    return "GRN Receipts"; 
                } else if (GrnOriginator.Trim() == "DPOP") { 
                    return "POP Receipts"; 
                } else {
                    return ""; 
                }
            }
        }
        /// <summary>
        /// Lists exactly the properties that Into can copy, one member per line there. The numeric
        /// values serve only to identify the members inside the filter lists.
        /// </summary>
        public enum Fields {
            CarrierReference = 0,
            Comments = 1,
            DateCreated = 2,
            DateLastAmendment = 3,
            DeliveryCharge = 4,
            DeliveryDate = 5,
            DeliveryReference = 6,
            DeliveryTime = 7,
            DeliveryVat = 8,
            GrnOriginator = 9,
            GrnReference = 10,
            ReceiversUserId = 11,
            RecordStatus = 12,
            ShippingReference = 13,
            Status = 14,
            TimeCreated = 15,
            TimeLastAmendment = 16,
            UserCreated = 17,
            UserLastAmended = 18,
        }
    }
}
