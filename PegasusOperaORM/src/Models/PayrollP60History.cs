/*
 * Maps rows of the webp60 table to an entity that holds one employee's pay, tax and NI figures for
 * a tax year, together with P60 image and e-mail tracking columns. Every mapped column has a named
 * property plus a NotMapped alias under the raw column name, marked obsolete as an error so any
 * use of it fails to compile. A nested copy-request type copies chosen fields from this record
 * into another record or into a new one. The SalesCorrespHistory navigation loads lazily through
 * ParentContext, and PreSave writes the cached record's id back into LinkToSalesCorrespHistory
 * before saving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// This entity is associated to the table named 'webp60'
    /// </summary>
    [Table("webp60")]
    [DebuggerDisplay("PayrollP60History [EmployeeReference={EmployeeReference}, TaxYear={TaxYear}]")]
    public class PayrollP60History : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as GetDatabaseTableName and the Table attribute, so all three
        /// must be changed together.
        /// </summary>
        public override string GetTableName()
        {
            return "webp60";
        }

        /// <summary>
        /// Static form of the table name, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "webp60";
        }

        /// <summary>
        /// This enum describes the field names of the underlying table columns
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// These members name the properties Into can copy; RecordCreationDate,
            /// RecordLastModifiedDate, RecordId and the navigation properties have no member, so a
            /// copy never carries them over.
            /// </summary>
            EmailP60sDate,
            EmployeeReference,
            LinkToSalesCorrespHistory,
            NiFromThisEmployment,
            PayFromThisEmployment,
            PayrollGroupCode,
            PssP60ImageDate,
            PssP60ImageFileName,
            PssP60ImageTime,
            PwxUniqueId,
            RecordStatus,
            TaxFromThisEmployment,
            TaxYear,
            WebP60Generated,
        }
        /// <summary>
        /// Required as a text value; together with TaxYear it is what DebuggerDisplay shows to tell
        /// records apart.
        /// </summary>
        [Column("w6_ref")]
        [Display(Name = @"Employee Reference")]
        [OperaRequired(ErrorMessage = @"Employee Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// The error-level Obsolete turns any use of the raw column name into a compile error, and
        /// NotMapped stops a second property from being mapped to w6_ref.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmployeeReference' instead.", true)]
        public virtual string _w6_ref { get; set; }

        [Column("w6_year")]
        [Display(Name = @"Tax Year")]
        public virtual string TaxYear { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _w6_year { get; set; }

        [Column("w6_group")]
        [Display(Name = @"Group Code")]
        public virtual string PayrollGroupCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _w6_group { get; set; }

        [Column("w6_p60img")]
        [Display(Name = @"PSS P60 Image File Name")]
        public virtual string PssP60ImageFileName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssP60ImageFileName' instead.", true)]
        public virtual string _w6_p60img { get; set; }

        /// <summary>
        /// The image date is a nullable DateTime, while the matching time is held separately as a
        /// string in PssP60ImageTime.
        /// </summary>
        [Column("w6_p60date")]
        [Display(Name = @"PSS P60 Image Date")]
        public virtual DateTime? PssP60ImageDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssP60ImageDate' instead.", true)]
        public virtual DateTime? _w6_p60date { get; set; }

        [Column("w6_p60time")]
        [Display(Name = @"PSS P60 Image Time")]
        public virtual string PssP60ImageTime { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PssP60ImageTime' instead.", true)]
        public virtual string _w6_p60time { get; set; }

        /// <summary>
        /// The Range bounds are strings parsed as decimal, so validation rejects for example
        /// 10000000000 or -1000000000; the same bounds apply to tax and NI below.
        /// </summary>
        [Column("w6_grspay")]
        [Display(Name = @"Pay From This Employment")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PayFromThisEmployment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PayFromThisEmployment' instead.", true)]
        public virtual decimal _w6_grspay { get; set; }

        [Column("w6_taxpay")]
        [Display(Name = @"Tax From This Employment")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxFromThisEmployment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TaxFromThisEmployment' instead.", true)]
        public virtual decimal _w6_taxpay { get; set; }

        [Column("w6_nipay")]
        [Display(Name = @"NI From This Employment")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NiFromThisEmployment { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NiFromThisEmployment' instead.", true)]
        public virtual decimal _w6_nipay { get; set; }

        [Column("w6_webp60")]
        [Display(Name = @"Web P60 Generated")]
        public virtual bool WebP60Generated { get; set; }

        [NotMapped]
        [Obsolete("Use property 'WebP60Generated' instead.", true)]
        public virtual bool _w6_webp60 { get; set; }

        /// <summary>
        /// SetDefaultValues fills this from GetPwxGuid.
        /// </summary>
        [Column("pwxid")]
        [Display(Name = @"PWX Unique ID")]
        public virtual string PwxUniqueId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PwxUniqueId' instead.", true)]
        public virtual string _pwxid { get; set; }

        /// <summary>
        /// Matched against SalesCorrespHistory.RecordId by the lazy getter, and overwritten in
        /// PreSave when a related record has been fetched or assigned.
        /// </summary>
        [Column("w6_ep_pubid")]
        [Display(Name = @"Link to zpubhist table")]
        public virtual int LinkToSalesCorrespHistory { get; set; }

        [NotMapped]
        [Obsolete("Use property 'LinkToSalesCorrespHistory' instead.", true)]
        public virtual int _w6_ep_pubid { get; set; }

        [Column("w6_ep_date")]
        [Display(Name = @"E-mail P60s Date")]
        public virtual DateTime? EmailP60sDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'EmailP60sDate' instead.", true)]
        public virtual DateTime? _w6_ep_date { get; set; }

        /// <summary>
        /// Both record dates are required; SetDefaultValues sets each to Now().
        /// </summary>
        [Column("datecreated")]
        [Display(Name = @"Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = @"Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Stored as a small integer; RecordStatusType reads 1, 2 and 3 as Active, Deleted and
        /// Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = @"State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        [Display(Name = @"Employee")]
        public virtual PayrollEmployee Employee { get; set; }
        /// <summary>
        /// Returns a 'request to copy' object to allow the programmer to specify which
        /// fields of the record to copy to another entity.
        /// 
        /// Use as per the following example:
        /// 
        /// template.CopyRecord().WithFields(Entity.Fields.fieldname, ...).Into(destination);
        /// </summary>
        public PayrollP60History.PayrollP60HistoryCopyRecordRequest CopyRecord()
        {
            // Each call returns a fresh request with empty include and exclude lists, so calling
            // Into straight away copies every field the Fields enum lists.
            return new PayrollP60History.PayrollP60HistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Encapsulates the 'copy fields' request that allows the programmer to specify which
        /// fields of the record to copy to another entity.
        /// </summary>
        public class PayrollP60HistoryCopyRecordRequest
        {
            /// <summary>
            /// The source record whose values Into reads.
            /// </summary>
            private PayrollP60History ParentEntity { get; set; }
            private PayrollP60History TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means "all fields"; the exclude list is checked before it.
            /// </summary>
            private List<PayrollP60History.Fields> IncludedFields { get; set; } = new List<PayrollP60History.Fields>();
            private List<PayrollP60History.Fields> ExcludedFields { get; set; } = new List<PayrollP60History.Fields>();

            /// <summary>
            /// Constructor accepting parent entity source
            /// </summary>
            public PayrollP60HistoryCopyRecordRequest(PayrollP60History entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specify a list of fields to copy into the destination
            /// </summary>
            public PayrollP60History.PayrollP60HistoryCopyRecordRequest WithFields(PayrollP60History.Fields field, params PayrollP60History.Fields[] fields)
            {
                // Replaces any earlier list rather than adding to it, so a second WithFields call
                // discards the first. The required first argument means the list is never empty
                // after this call, which matters because empty means all; WithFields(TaxYear,
                // PayrollGroupCode) gives [PayrollGroupCode, TaxYear].
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specify a list of fields not to copy into the destination
            /// </summary>
            public PayrollP60History.PayrollP60HistoryCopyRecordRequest ExceptFields(PayrollP60History.Fields field, params PayrollP60History.Fields[] fields)
            {
                // Also replaces rather than appends. Exclusion wins over inclusion:
                // WithFields(TaxYear).ExceptFields(TaxYear) copies nothing.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the request into a destination entity
            /// </summary>
            public void Into(PayrollP60History template)
            {
                // Every line applies the same test: copy when the field is not excluded and the
                // include list is empty or contains it. With no lists set, all fourteen
                // assignments run; with WithFields(TaxYear), only the TaxYear line assigns. Fields
                // that fail the test keep the destination's existing value.
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.EmailP60sDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.EmailP60sDate))) template.EmailP60sDate = ParentEntity.EmailP60sDate;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.EmployeeReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.EmployeeReference))) template.EmployeeReference = ParentEntity.EmployeeReference;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.LinkToSalesCorrespHistory) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.LinkToSalesCorrespHistory))) template.LinkToSalesCorrespHistory = ParentEntity.LinkToSalesCorrespHistory;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.NiFromThisEmployment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.NiFromThisEmployment))) template.NiFromThisEmployment = ParentEntity.NiFromThisEmployment;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PayFromThisEmployment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PayFromThisEmployment))) template.PayFromThisEmployment = ParentEntity.PayFromThisEmployment;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PayrollGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PayrollGroupCode))) template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PssP60ImageDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PssP60ImageDate))) template.PssP60ImageDate = ParentEntity.PssP60ImageDate;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PssP60ImageFileName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PssP60ImageFileName))) template.PssP60ImageFileName = ParentEntity.PssP60ImageFileName;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PssP60ImageTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PssP60ImageTime))) template.PssP60ImageTime = ParentEntity.PssP60ImageTime;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.PwxUniqueId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.PwxUniqueId))) template.PwxUniqueId = ParentEntity.PwxUniqueId;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.TaxFromThisEmployment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.TaxFromThisEmployment))) template.TaxFromThisEmployment = ParentEntity.TaxFromThisEmployment;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.TaxYear) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.TaxYear))) template.TaxYear = ParentEntity.TaxYear;
                if (!this.ExcludedFields.Contains(PayrollP60History.Fields.WebP60Generated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollP60History.Fields.WebP60Generated))) template.WebP60Generated = ParentEntity.WebP60Generated;
            }

            /// <summary>
            /// Creates a new entity and copies the requested fields from the original into the proposed new entity
            /// </summary>
            public PayrollP60History AsPayrollP60History()
            {
                // An entity attached to a context gets its new record from that context's
                // GetNewPayrollP60History; a detached one gets a plain instance with no context,
                // default values or record id.
                var result = ParentEntity.ParentContext != null ? (ParentEntity.ParentContext as CompanyDatabase).GetNewPayrollP60History(false, true) : new PayrollP60History();
                // The copied fields overwrite whatever the new entity started with, while fields
                // left out keep the values it was created with.
                this.Into(result);
                return result;
            }
        }

        /// <summary>
        /// Strings are set to empty rather than left null, while decimals, the bool, the int link
        /// and the nullable dates keep their type defaults of zero, false or null. A status of 1
        /// reads back as Active through RecordStatusType.
        /// </summary>
        public void SetDefaultValues()
        {
            EmployeeReference = "";
            TaxYear = "";
            PayrollGroupCode = "";
            PssP60ImageFileName = "";
            PssP60ImageTime = "";
            PwxUniqueId = GetPwxGuid();
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (System.Int16)(1);
        }

        /// <summary>
        /// Cache for the lazily loaded related record.
        /// </summary>
        private SalesCorrespHistory __SalesCorrespHistory = null;

        /// <summary>
        /// Set once a load was tried or a value assigned, so a lookup that found nothing is not
        /// queried again.
        /// </summary>
        private bool __FetchedSalesCorrespHistory = false;

        [Column("_fk_company_webp60_zpubhist_salescorresphistory_id")]
        [Display(Name = "Foreign key field for zpubhist to webp60 - SalesCorrespHistory to PayrollP60Histories")]
        public virtual System.Nullable<int> _VirtualForeignKeyForfkcompanywebp60zpubhistsalescorresphistoryid { get; set; }
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanywebp60zpubhistsalescorresphistoryid' instead.", true)]
        public virtual System.Nullable<int> __fk_company_webp60_zpubhist_salescorresphistory_id { get; set; }

        [Display(Name = "Corresp. History")]
        public virtual SalesCorrespHistory SalesCorrespHistory
        {
            get
            {
                // Queries only when nothing was fetched or assigned, the virtual foreign key has
                // no value and the cache is empty. When the foreign key has a value, the getter
                // returns the cache as it stands without querying.
                if ((!__FetchedSalesCorrespHistory) && (!_VirtualForeignKeyForfkcompanywebp60zpubhistsalescorresphistoryid.HasValue && __SalesCorrespHistory == null))
                {
                    var context = this.ParentContext as CompanyDatabase;
                    // A detached entity, or one whose context is not a CompanyDatabase, cannot
                    // load the related record and throws here.
                    if (context == null) { throw new System.Exception(@"Unable to obtain parent context"); }
                    // Takes the first history row whose RecordId equals LinkToSalesCorrespHistory
                    // and whose ModuleCode and ModuleFunction equal the two fixed values; no match
                    // leaves the cache null.
                    this.__SalesCorrespHistory = context.SalesCorrespHistories.FirstOrDefault(p => p.RecordId == this.LinkToSalesCorrespHistory && p.ModuleCode == "W" && p.ModuleFunction == 4m);
                    // Marked as fetched even when the result is null, so a missing row costs one
                    // query only.
                    __FetchedSalesCorrespHistory = true;
                }

                return __SalesCorrespHistory;
            }

            set
            {
                // Marking the value as fetched keeps the getter from replacing an assigned value,
                // null included, and lets PreSave pick up the assigned record.
                __FetchedSalesCorrespHistory = true;
                __SalesCorrespHistory = value;
            }
        }

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short active = (short)1;
                const short deleted = (short)2;
                const short transaction = (short)3;
                // Any value other than 1, 2 or 3, such as 0 or 5, reads as UnknownType.
                return (RecordStatus == active) ?
                            RecordStatusTypes.Active :
                        (RecordStatus == deleted) ?
                            RecordStatusTypes.Deleted :
                        (RecordStatus == transaction) ?
                            RecordStatusTypes.Transaction :
                            RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// Leaves ParentContext null, so the SalesCorrespHistory getter throws until a context is
        /// set; AsPayrollP60History uses this constructor for detached sources.
        /// </summary>
        public PayrollP60History()
        {
        }

        /// <summary>
        /// The context is set first, then defaults, then the new id.
        /// </summary>
        public PayrollP60History(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        internal override void PreSave(CoreContext context)
        {
            // Runs only after a related record was loaded or assigned and is not null; for
            // example, assigning a history record with RecordId 42 makes LinkToSalesCorrespHistory
            // 42 when saved. Assigning null leaves the link unchanged.
            if (this.__FetchedSalesCorrespHistory && this.__SalesCorrespHistory != null)
            {
                this.LinkToSalesCorrespHistory = this.__SalesCorrespHistory.RecordId;
            }
        }

        public void SetNewRecordId()
        {
            // Assigns the base class's RecordId from NewId.
            RecordId = NewId();
        }
    }
}
