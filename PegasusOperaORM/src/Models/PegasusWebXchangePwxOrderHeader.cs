using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    // IMPORTING STATUS: 0 FOR RECEIVED ORDERS; 1 FOR IMPORTED ORDERS; 2 FOR REJECTED and not imported ORDERS (such as orders whose account does not exists or whose document number does notexists for the corresponding (import) document id )
    /// <summary>
    /// Pegasus Web Xchange orders Header Record
    /// </summary>
    [Table("zwximsdh")]
    public partial class PegasusWebXchangePwxOrderHeader : CoreModelClass
    {
        // Members

        #region EntityMemberDefinitions

        [Column("ACCOUNT")]
        [Display(Name = "Account Reference")]
        [StringLength(10, ErrorMessage = "Field must be 10 characters or shorter.")]
        public virtual string AccountReference { get; set; }

        /// <summary>
        /// Nullable, so an order can be stored without a date. Defaults leave it null.
        /// </summary>
        [Column("ORDERDATE")]
        [Display(Name = "Order Date")]
        public virtual global::System.DateTime? OrderDate { get; set; }

        /// <summary>
        /// With Document ID identification (InvoiceNoSeriesId/ImportDocumentId) makes this (document) record (i.e ZWXIMSDH) unique.   
        /// (char (7) format) Interface Upload Document number, Concatenated account_code (user the so_row = 1 V9.1) BUT: STOCK ORDER NUMBER I.E "XIMREF" FOR I_MORDERS NOTN "XIMREF"+"_"+ACCOUNT. REFER TO  libFunctions.PrepWebSalesOrImpTransferTableLines
        /// </summary>
        [Column("XIMREF")]
        [Display(Name = "Document Reference (Unique Document Id)")]
        [StringLength(20, ErrorMessage = "Field must be 20 characters or shorter.")]
        public virtual string DocumentReference { get; set; }

        /// <summary>
        /// 
        ///  IMPORT DOCUMENT ID - D-SALES ORDER, I-STOCK ORDER, 9-ADD TO ORDER (TABLE MXW_IMPORTDOCUMENTSETTINGS) ;
        ///  PREVIOUSLY LINKED TO IMPORT DOCUMENT ID USED FOR ORDERS ( NOTE: IMPORT DOCUMENT ID also cotains the Invoice No SeriesId  for orders imports)
        ///  THIS VALUE IS RECIEVED BY OPERA AS WELL; FOR FIELD BEFORE THIS ONE; i.e CUSTOMER ACCOUNT NO OR STOCK COMPANY 
        /// </summary>

        [Column("XIMDOCNO")]
        [Display(Name = "Import Document ID")]
        [OperaRequired(ErrorMessage = "Import Document ID must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Range(typeof(short), "0", "32767", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual short ImportDocumentId { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any use fails to compile. It is not mapped to a
        /// column.
        /// </summary>
        [NotMapped]
        [System.Obsolete("Use property 'ImportDocumentId' instead.", true)]
        public virtual short _XIMDOCNO { get; set; }

        /// <summary>
        /// Holds at most one character.
        /// </summary>
        [Column("ALREADYIMP")]  // 2002 VALUE IS ASSIGNED BY OPERA AF
        [Display(Name = "Already Import")]
        [StringLength(1, ErrorMessage = "Field must be 1 characters or shorter.")]
        public virtual string AlreadyImp { get; set; }

        [Column("XIMNOTES")]
        [Display(Name = "Notes")]
        [StringLength(60, ErrorMessage = "Field must be 60 characters or shorter.")]
        public virtual string Notes { get; set; }

        /// <summary>
        /// 
        ///  Invoice No SeriesId AS ENTERED IN CUSTOM i/s CAPTURE SCREEN; (Opera9-CAN BE BLANK)
        ///  THE FIELD TO SAVE THIS VALUE FOR INVOICES/CREDIT NOTES ONLY
        /// </summary>
        [Column("XIMFLAG")]
        [Display(Name = "Invoice No SeriesId specified in i/s table")]
        [StringLength(20, ErrorMessage = "Field must be 20 characters or shorter.")]
        public virtual string InvoiceNoSeriesId { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'InvoiceNoSeriesId' instead.", true)]
        public virtual string _XIMFLAG { get; set; }

        [Column("XIMSTORE")]
        [Display(Name = "XIM Store Reference - N/A")]
        [StringLength(7, ErrorMessage = "Field must be 7 characters or shorter.")]
        public virtual string XimStore { get; set; }

        [Column("XIMYN")]
        [Display(Name = "XIM YN")]
        [StringLength(1, ErrorMessage = "Field must be 1 characters or shorter.")]
        public virtual string XimYN { get; set; }

        /// <summary>
        /// CONCATENATED DELIVERY NOTES/INFORMATION (NOTE: THIS IS SO_ROW=1 Description V9.1)
        /// </summary>
        [Column("XIMMEMO")]
        [Display(Name = "XIM Memo")]
        [StringLength(60, ErrorMessage = "Field must be 60 characters or shorter.")]
        public virtual string XimMemo { get; set; }

        /// <summary>
        /// Date record created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual global::System.DateTime _datecreated { get; set; }

        /// <summary>
        /// Date record last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual global::System.DateTime _datemodified { get; set; }

        /// <summary>
        /// Record status
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion EntityMemberDefinitions

        // Links
        #region EntityLinkDefinitions

        #endregion EntityLinkDefinitions

        // Resolvers
        #region EntityResolverDefinitions

        #endregion EntityResolverDefinitions

        [NotMapped]
        [DelegateDecompiler.Computed]
        public virtual RecordStatusTypes RecordStatusType
        {
            // Any value other than 1, 2 or 3 reads as UnknownType.
            get
            {
                short active = 1;
                short deleted = 2;
                short transactionState = 3;
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Any other value is ignored and the
                // stored state stays as it was.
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

        /// <summary>
        /// Get the name of the record class as a string
        /// </summary>
        /// <returns>String</returns>
        public override string GetTableName() { return PegasusWebXchangePwxOrderHeader.GetDatabaseTableName(); }

        /// <summary>
        /// Get the name of the database table used to store this record
        /// </summary>
        /// <returns>String</returns>
        public static string GetDatabaseTableName()
        {
            return "zwximsdh";
        }

        public PegasusWebXchangePwxOrderHeader()
        {
             
        }

        /// <summary>
        /// Without setDefaultValues, the string columns stay null and the required dates and state
        /// keep their type defaults.
        /// </summary>
        public PegasusWebXchangePwxOrderHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        /// <summary>
        /// Set the default values for the record's members
        /// </summary>
        public void SetDefaultValues()
        {
            // Empty strings are written to all text columns. OrderDate and ImportDocumentId are
            // left at their type defaults, which are null and 0.
            this.AccountReference = "";
            this.DocumentReference = "";
            this.AlreadyImp = "";
            this.Notes = "";
            this.InvoiceNoSeriesId = "";
            this.XimStore = "";
            this.XimYN = "";
            this.XimMemo = "";
            // The two stamps come from separate Now() calls and can differ slightly.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Set a new unique record id for the primary key
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing key.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Object used as a parameter for CopyRecord method in the 'PegasusWebXchangePwxOrderHeader' class.
        /// </summary>
        public class PegasusWebXchangePwxOrderHeaderCopyRecordRequest
        {
            private PegasusWebXchangePwxOrderHeader ParentEntity { get; set; }

            private PegasusWebXchangePwxOrderHeader TemplateSalesAccount { get; set; }

            /// <summary>
            /// When no include list is given, every field listed in Fields is copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PegasusWebXchangePwxOrderHeaderCopyRecordRequest(PegasusWebXchangePwxOrderHeader entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// The template argument is stored but not read by any member of this request.
            /// </summary>
            public PegasusWebXchangePwxOrderHeaderCopyRecordRequest(PegasusWebXchangePwxOrderHeader parentEntity, PegasusWebXchangePwxOrderHeader templateSalesAccount)
            {
                this.ParentEntity = parentEntity;
                this.TemplateSalesAccount = templateSalesAccount;
            }

            /// <summary>
            /// Each call replaces any earlier include list. The list is never empty after this
            /// call.
            /// </summary>
            public PegasusWebXchangePwxOrderHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each call replaces any earlier exclude list. Exclusion takes priority over inclusion
            /// in Into.
            /// </summary>
            public PegasusWebXchangePwxOrderHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies the selected fields onto the target. RecordId and the creation and
            /// modification dates are never copied.
            /// </summary>
            public void Into(PegasusWebXchangePwxOrderHeader template)
            {
                // A field is copied when it is not excluded and either the include list is empty
                // or the field is in it.
                if (!ExcludedFields.Contains(Fields.AccountReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountReference)))
                    template.AccountReference = this.ParentEntity.AccountReference;
                if (!ExcludedFields.Contains(Fields.AlreadyImp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AlreadyImp)))
                    template.AlreadyImp = this.ParentEntity.AlreadyImp;
                if (!ExcludedFields.Contains(Fields.DocumentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentReference)))
                    template.DocumentReference = this.ParentEntity.DocumentReference;
                if (!ExcludedFields.Contains(Fields.ImportDocumentId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportDocumentId)))
                    template.ImportDocumentId = this.ParentEntity.ImportDocumentId;
                if (!ExcludedFields.Contains(Fields.InvoiceNoSeriesId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceNoSeriesId)))
                    template.InvoiceNoSeriesId = this.ParentEntity.InvoiceNoSeriesId;
                if (!ExcludedFields.Contains(Fields.Notes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Notes)))
                    template.Notes = this.ParentEntity.Notes;
                if (!ExcludedFields.Contains(Fields.OrderDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderDate)))
                    template.OrderDate = this.ParentEntity.OrderDate;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.XimMemo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.XimMemo)))
                    template.XimMemo = this.ParentEntity.XimMemo;
                if (!ExcludedFields.Contains(Fields.XimStore) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.XimStore)))
                    template.XimStore = this.ParentEntity.XimStore;
                if (!ExcludedFields.Contains(Fields.XimYN) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.XimYN)))
                    template.XimYN = this.ParentEntity.XimYN;
            }

            public PegasusWebXchangePwxOrderHeader AsPegasusWebXchangePwxOrderHeader()
            {
                // With a context, the new record gets a fresh id but no defaults. Without one, the
                // record has neither, so fields that are not copied keep their type defaults.
                PegasusWebXchangePwxOrderHeader template = null;
                if (ParentEntity.ParentContext != null)
                    template = ParentEntity.ParentContext.GetNewPegasusWebXchangePwxOrderHeader(false, true);
                else
                    template = new PegasusWebXchangePwxOrderHeader();

                // Copying happens after creation, so copied values take precedence over the
                // factory's values.
                this.Into(template);
                return template;
            }
        }

        /// <summary>
        /// Fields of the record class
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member must have a matching branch in Into, or that field is never copied.
            /// </summary>
            AccountReference,
            AlreadyImp,
            DocumentReference,
            ImportDocumentId,
            InvoiceNoSeriesId,
            Notes,
            OrderDate,
            RecordStatus,
            XimMemo,
            XimStore,
            XimYN
        }
    }

    /// <summary>
    /// Pegasus Web Xchange Import Status codes
    /// </summary>
    public static class PwxOrderHeaderImportStatusCodes
    {
        /// <summary>
        /// Status code of mobile orders that were rejected and not imported
        /// </summary>
        public static readonly decimal MobileOrderRejectedIeNotImported = 1M;

        /// <summary>
        /// Status code of mobile orders that were imported
        /// </summary>
        public static readonly decimal MobileOrderImported = 0M;
    }
}
