using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Collections.Generic;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// <para>A model class that represents the rows in the dmperitem (ZaltaToServicePeriodLink) table in Opera3 data.</para>
    /// </summary>
    [Table("dmperitem")]
    public class ZaltatoServicePeriodLink : CoreModelClass
    {
        /// <summary>
        /// Gets the database table name linked to this entity
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            return "dmperitem";
        }

        /// <summary>
        /// Gets the database table name linked to this entity
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "dmperitem";
        }

        /// <summary>
        /// Leaves ParentContext null and fills no defaults. AsZaltatoServicePeriodLink uses this
        /// constructor when the source has no context.
        /// </summary>
        public ZaltatoServicePeriodLink()
        {

        }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues">Default values</param>
        /// <param name="setRecordNewId">Set the new record ID immediately</param>
        public ZaltatoServicePeriodLink(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before the optional steps so that both helpers run with
            // ParentContext already set. The two flags are independent: either step can run
            // without the other.
            this.ParentContext = parentContext;
            if (setDefaultValues) this.SetDefaultValues();
            if (setRecordNewId) this.SetNewRecordId();
        }

        /// <summary>
        /// Set default values for this table.
        /// </summary>
        public void SetDefaultValues()
        {
            // The row key gets its value here, from JxNewId, and is separate from RecordId, which
            // SetNewRecordId sets. Numeric fields are not set, so they stay at the language
            // default of 0, which matches the column defaults. BillingDate stays null.
            this.dmperitemItem = JxNewId();
            // Empty strings are used because these columns do not allow nulls.
            this.dmperitemInvoiceReference = "";
            this.CreditReference = "";
            this.dmperitemForeignCurrencyCode = "";
            this.dmperitemBillingNote = "";
            this.InvoiceDescription = "";
            this.dmperitemSalesAnalysisCode = "";
            // Now() is called twice, so the two dates can differ slightly if the clock ticks
            // between the calls.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 reads back as RecordStatusTypes.Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Set a new record ID for this table
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// Request to copy the current record. Use this to specify parameters when copying a record.
        /// </summary>
        /// <returns></returns>
        public ZaltatoServicePeriodLinkCopyRecordRequest CopyRecord()
        {
            return new ZaltatoServicePeriodLinkCopyRecordRequest(this);
        }

        /// <summary>
        /// <para>Database Column: 'dmperitem.peritemid'</para>
        /// <para>Database Description: A unique key identifying this relationship</para>
        /// <para>Allow Nulls: False</para>
        /// </summary>
        [Column("peritemid")]
        [Display(Name = "peritemid")]
        public virtual int dmperitemItem { get; set; }

        /// <summary>
        /// Each underscore-named property is NotMapped and marked Obsolete with error set to true.
        /// Any use of one fails to compile, and none of them takes part in the table mapping.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmperitemItem' instead.", true)]
        public virtual int _peritemid { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.servperid'</para>
        /// <para>Database Description: Unique key of the dmserper record representing the service period</para>
        /// <para>Allow Nulls: False</para>
        /// </summary>
        [Column("servperid")]
        [Display(Name = "servperid")]
        public virtual int ServicePeriodId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ServicePeriodId' instead.", true)]
        public virtual int _servperid { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.servitemid'</para>
        /// <para>Database Description: Unique key of the dmitem record representing the service item</para>
        /// <para>Allow Nulls: False</para>
        /// </summary>
        [Column("servitemid")]
        [Display(Name = "servitemid")]
        public virtual int ServiceItemId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ServiceItemId' instead.", true)]
        public virtual int _servitemid { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.invref'</para>
        /// <para>Database Description: The invoice reference printed on the invoice for this service item</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 20</para>
        /// </summary>
        [Column("invref")]
        [Display(Name = "Invoice Reference")]
        public virtual string dmperitemInvoiceReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmperitemInvoiceReference' instead.", true)]
        public virtual string _invref { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.crref'</para>
        /// <para>Database Description: The credit reference printed on the credit note for this service item</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 20</para>
        /// </summary>
        [Column("crref")]
        [Display(Name = "Credit Reference")]
        public virtual string CreditReference { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CreditReference' instead.", true)]
        public virtual string _crref { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.value'</para>
        /// <para>Database Description: The invoice amount</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Default Value: 0</para>
        /// <para>Character Length: 20,2</para>
        /// </summary>
        [Column("value")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _value { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.billedby'</para>
        /// <para>Database Description: Code for the user that billed the service item</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 3</para>
        /// </summary>
        [Column("billedby")]
        [Display(Name = "Billed By")]
        public virtual int BilledBy { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BilledBy' instead.", true)]
        public virtual int _billedby { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.fcurr'</para>
        /// <para>Database Description: ISO 3 Code for the service items foreign currency</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 3</para>
        /// </summary>
        [Column("fcurr")]
        [Display(Name = "Foreign Currency Code")]
        public virtual string dmperitemForeignCurrencyCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmperitemForeignCurrencyCode' instead.", true)]
        public virtual string _fcurr { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.billnote'</para>
        /// <para>Database Description: Message stating details of what has been billed</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 100</para>
        /// </summary>
        [Column("billnote")]
        [Display(Name = "Billing Note")]
        public virtual string dmperitemBillingNote { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmperitemBillingNote' instead.", true)]
        public virtual string _billnote { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.fcrate'</para>
        /// <para>Database Description: The foreign currency conversion factor at the time of billing</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Default Value: 0</para>
        /// <para>Character Length: 15,5</para>
        /// </summary>
        [Column("fcrate")]
        [Display(Name = "Foreign Currency Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal dmperitemForeignCurrencyRate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmperitemForeignCurrencyRate' instead.", true)]
        public virtual decimal _fcrate { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.billdate'</para>
        /// <para>Database Description: Date the service item was sales invoiced</para>
        /// <para>Allow Nulls: True</para>
        /// </summary>
        [Column("billdate")]
        [Display(Name = "Billing Date")]
        public virtual DateTime? BillingDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'BillingDate' instead.", true)]
        public virtual DateTime? _billdate { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.fcdec'</para>
        /// <para>Database Description: The number of decimal places for the foreign currency</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Default Value: 0</para>
        /// <para>Character Length: 3</para>
        /// </summary>
        [Column("fcdec")]
        [Display(Name = "Foreign Currency Decimals")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal dmperitemForeignCurrencyDecimals { get; set; }

        /// <summary>
        /// The Range on this column limits it to 0 through 9 decimal places.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'dmperitemForeignCurrencyDecimals' instead.", true)]
        public virtual decimal _fcdec { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.fcvalue'</para>
        /// <para>Database Description: The invoice amount in the foreign currency</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Default Value: 0</para>
        /// <para>Character Length: 20,2</para>
        /// </summary>
        [Column("fcvalue")]
        [Display(Name = "Foreign Currency Value")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyValue { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyValue' instead.", true)]
        public virtual decimal _fcvalue { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.invdesc'</para>
        /// <para>Database Description: The invoice description</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 60</para>
        /// </summary>
        [Column("invdesc")]
        [Display(Name = "Invoice Description")]
        public virtual string InvoiceDescription { get; set; }

        [NotMapped]
        [Obsolete("Use property 'InvoiceDescription' instead.", true)]
        public virtual string _invdesc { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.sanalysis'</para>
        /// <para>Database Description: The sales analysis code last used to sales invoice this service item. Multiple sales analysis values can be used.</para>
        /// <para>Allow Nulls: False</para>
        /// <para>Character Length: 20</para>
        /// </summary>
        [Column("sanalysis")]
        [Display(Name = "Sales Analysis Code")]
        public virtual string dmperitemSalesAnalysisCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'dmperitemSalesAnalysisCode' instead.", true)]
        public virtual string _sanalysis { get; set; }

        /// <summary>
        /// OperaRequired with DateType marks this date as required. SetDefaultValues is the only
        /// shown code that sets it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// <para>Database Column: 'dmperitem.state'</para>
        /// <para>Database Description: Unit Of Work record processing status. <code>0-Unlocked 1-Locked(Existing record) 11-Update(Existing record) 21-Insert(New record) 22-Awaiting Insert</code></para>
        /// <para>Allow Nulls: False</para>
        /// <para>Default Value: 1</para>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Gets or sets the status type of this record. If set to deleted, the record will be marked as deleted.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Values other than 1, 2 and 3 read as UnknownType. These include the unit-of-work
            // codes listed on RecordStatus, such as 11 or 21.
            get
            {
                short uState = 1;
                short dState = 2;
                short tState = 3;       // Transaction
                if (RecordStatus == uState)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == dState)           // Deleted
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == tState)           // Used as transaction - cannot update.
                    return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change the stored value. Setting Transaction or
                // UnknownType leaves RecordStatus as it was.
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
        /// Builds a copy of ParentEntity's mapped fields, filtered by WithFields and ExceptFields,
        /// either into an existing record (Into) or into a new one (AsZaltatoServicePeriodLink). The
        /// request keeps a reference to the source, so fields are read when Into runs, not when the
        /// request is created.
        /// </summary>
        public class ZaltatoServicePeriodLinkCopyRecordRequest
        {
            private ZaltatoServicePeriodLink ParentEntity { get; set; }
            /// <summary>
            /// Never assigned or read by this class.
            /// </summary>
            private ZaltatoServicePeriodLink TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public ZaltatoServicePeriodLinkCopyRecordRequest(ZaltatoServicePeriodLink entity)
            {
                this.ParentEntity = entity;
            }

            public ZaltatoServicePeriodLinkCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the included list instead of adding to it, so only the last
                // WithFields call counts. The required first argument means the list is never
                // empty after a call, which avoids falling back to "copy everything".
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            public ZaltatoServicePeriodLinkCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces rather than appends, as in WithFields, so only the last ExceptFields
                // call takes effect.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            public void Into(ZaltatoServicePeriodLink template)
            {
                // Each field follows one rule: an excluded field is never copied, even when it is
                // also listed in WithFields. Otherwise it is copied when no included fields were
                // given or when it is one of them. With no WithFields or ExceptFields call, all
                // sixteen fields are copied.
                if (!this.ExcludedFields.Contains(Fields.BilledBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BilledBy))) template.BilledBy = ParentEntity.BilledBy;
                if (!this.ExcludedFields.Contains(Fields.BillingDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingDate))) template.BillingDate = ParentEntity.BillingDate;
                if (!this.ExcludedFields.Contains(Fields.CreditReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreditReference))) template.CreditReference = ParentEntity.CreditReference;
                if (!this.ExcludedFields.Contains(Fields.dmperitemBillingNote) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemBillingNote))) template.dmperitemBillingNote = ParentEntity.dmperitemBillingNote;
                if (!this.ExcludedFields.Contains(Fields.dmperitemForeignCurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemForeignCurrencyCode))) template.dmperitemForeignCurrencyCode = ParentEntity.dmperitemForeignCurrencyCode;
                if (!this.ExcludedFields.Contains(Fields.dmperitemForeignCurrencyDecimals) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemForeignCurrencyDecimals))) template.dmperitemForeignCurrencyDecimals = ParentEntity.dmperitemForeignCurrencyDecimals;
                if (!this.ExcludedFields.Contains(Fields.dmperitemForeignCurrencyRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemForeignCurrencyRate))) template.dmperitemForeignCurrencyRate = ParentEntity.dmperitemForeignCurrencyRate;
                if (!this.ExcludedFields.Contains(Fields.dmperitemInvoiceReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemInvoiceReference))) template.dmperitemInvoiceReference = ParentEntity.dmperitemInvoiceReference;
                // The key dmperitemItem is copied like any other field, so a full copy gives the
                // target the same key as the source. Pass Fields.dmperitemItem to ExceptFields to
                // keep the target's own key.
                if (!this.ExcludedFields.Contains(Fields.dmperitemItem) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemItem))) template.dmperitemItem = ParentEntity.dmperitemItem;
                if (!this.ExcludedFields.Contains(Fields.dmperitemSalesAnalysisCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.dmperitemSalesAnalysisCode))) template.dmperitemSalesAnalysisCode = ParentEntity.dmperitemSalesAnalysisCode;
                if (!this.ExcludedFields.Contains(Fields.ForeignCurrencyValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignCurrencyValue))) template.ForeignCurrencyValue = ParentEntity.ForeignCurrencyValue;
                if (!this.ExcludedFields.Contains(Fields.InvoiceDescription) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InvoiceDescription))) template.InvoiceDescription = ParentEntity.InvoiceDescription;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.ServiceItemId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceItemId))) template.ServiceItemId = ParentEntity.ServiceItemId;
                if (!this.ExcludedFields.Contains(Fields.ServicePeriodId) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServicePeriodId))) template.ServicePeriodId = ParentEntity.ServicePeriodId;
                if (!this.ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
            }

            public ZaltatoServicePeriodLink AsZaltatoServicePeriodLink()
            {
                ZaltatoServicePeriodLink entity;
                // With a context, the new entity gets a fresh RecordId but no default values.
                // Without one, the parameterless constructor leaves the string fields null and
                // RecordId unset. In both cases, fields left out by the include and exclude lists
                // keep those values.
                if (this.ParentEntity.ParentContext != null)
                    entity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewZaltatoServicePeriodLink(initialiseValues: false, initialiseRecordId: true);
                else entity = new ZaltatoServicePeriodLink();
                // RecordId, RecordCreationDate and RecordLastModifiedDate are not among the copied
                // Fields, so the copy keeps whatever the creation step gave it.
                this.Into(entity);
                return entity;
            }
        }

        /// <summary>
        /// Each member names the property of the same name that Into copies. Adding a property to
        /// the copy needs a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            BilledBy,
            BillingDate,
            CreditReference,
            dmperitemBillingNote,
            dmperitemForeignCurrencyCode,
            dmperitemForeignCurrencyDecimals,
            dmperitemForeignCurrencyRate,
            dmperitemInvoiceReference,
            dmperitemItem,
            dmperitemSalesAnalysisCode,
            ForeignCurrencyValue,
            InvoiceDescription,
            RecordStatus,
            ServiceItemId,
            ServicePeriodId,
            Value,
        }
    }
}
