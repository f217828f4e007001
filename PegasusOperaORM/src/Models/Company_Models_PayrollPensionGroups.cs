using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Values of <see cref="PayrollPensionGroup.ProviderLink"/>.
    /// </summary>
    public static class PayrollPensionGroupProviderLinkCodes
    {
        /// <summary>
        /// These constants must stay equal to the 1, 2 and 3 codes used by ProviderLinkEnum and
        /// ProviderLinkDisplayText.
        /// </summary>
        public const decimal None = 1;
        public const decimal Nest = 2;
        public const decimal Now = 3;
    }

    /// <summary>
    /// PAYROLL_PENSION_GROUPS: Model class for the PayrollPensionGroup table.
    /// </summary>
    [Table("wpngp")]
    [DebuggerDisplay("PayrollPensionGroup [PensionGroupCode={PensionGroupCode}, Description={Description}]")]
    public class PayrollPensionGroup : CoreModelClass
    {
        //Editable fields
        //Pen. Group Code
        //Description
        //Frequency
        //Memo
        //Provider Link
        //Scheme Code
        //Collection of Emp Pension Details

        public override string GetTableName()
        {
            return "wpngp";
        }

        /// <summary>
        /// Returns the name of the database table that this class represents.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wpngp";
        }

        public PayrollPensionGroup() : base() { }

        /// <summary>
        /// This constructor requires that ParentContext is specified so defaults can be retrieved from the parent (including from any extended properties fields).
        /// </summary>
        public PayrollPensionGroup(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            this.ParentContext = parentContext;

            if (setDefaultValues)
                this.SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }

        //original from Opera 3
        //wpg_code<C(10)>
        //wpg_desc<C(30)>
        //wpg_freq<C(1)>
        //wpg_memo<C(0)>
        //wpg_prvdr<N(2)>
        //wpg_schcd<C(10)>
        //datecreated<Char[8]>
        //datemodified<Char[8]>
        //state<Smallint>

        /// <summary>
        /// Corresponds to the field named '<b>wpg_code</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_code")]
        [Display(Name = "Pen. Group Code")]
        [OperaRequired(ErrorMessage = @"Pen. Group Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PensionGroupCode { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_code</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="PensionGroupCode"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PensionGroupCode' instead.", error: true)]
        public virtual string _wpg_code { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_desc</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = @"Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_desc</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="Description"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", error: true)]
        public virtual string _wpg_desc { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_freq</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_freq")]
        [Display(Name = "Frequency")]
        public virtual string Frequency { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_freq</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="Frequency"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Frequency' instead.", error: true)]
        public virtual string _wpg_freq { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_memo</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_memo</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="Memo"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", error: true)]
        public virtual string _wpg_memo { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_prvdr</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_prvdr")]
        [Display(Name = "Provider Link")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = @"Value is outside the range allowed for this field")]
        public virtual decimal ProviderLink { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_prvdr</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="ProviderLink"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ProviderLink' instead.", error: true)]
        public virtual decimal _wpg_prvdr { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_schcd</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("wpg_schcd")]
        [Display(Name = "Scheme Code")]
        public virtual string SchemeCode { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>wpg_schcd</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="SchemeCode"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SchemeCode' instead.", error: true)]
        public virtual string _wpg_schcd { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datecreated</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = @"Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datecreated</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordCreationDate"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datemodified</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = @"Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>datemodified</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordLastModifiedDate"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpngp</b>'.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = @"State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpngp</b>'.
        /// DEPRECATED: Please use the field '<see cref="RecordStatus"/>' instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Collection of related <see cref="PayrollEmpPensionDetail"/> entities.
        /// </summary>
        [Display(Name = "Collection of Emp Pension Details")]
        public virtual ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }

        /// <summary>
        /// Corresponds to the field named '<b>state</b>' in the table '<b>wpngp</b>' translated into either of the following:
        /// <see cref="RecordStatusTypes.Active"/>, <see cref="RecordStatusTypes.Deleted"/>, <see cref="RecordStatusTypes.Transaction"/>, <see cref="RecordStatusTypes.UnknownType"/>
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Codes 1, 2 and 3 map to Active, Deleted and Transaction. Any other value,
                // including 0 on a record built without defaults, reads as UnknownType.
                short active = 1; short deleted = 2; short transaction = 3;
                if (RecordStatus == active) return RecordStatusTypes.Active;
                else if (RecordStatus == deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted are written. Transaction or UnknownType leaves RecordStatus
            // as it was, so the getter may not return what was just set.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// Included enumerable values for 'Frequency'.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Frequency")]
        public PayrollPensionGroupFrequencyEnums FrequencyEnum
        {
            get
            {
                // The comparison is exact and case-sensitive. "m", a padded "M " or the empty
                // default all read as Unknown.
                if (Frequency == "2") return PayrollPensionGroupFrequencyEnums.TwoWeekly;
                else if (Frequency == "4") return PayrollPensionGroupFrequencyEnums.FourWeekly;
                else if (Frequency == "M") return PayrollPensionGroupFrequencyEnums.Monthly;
                else if (Frequency == "W") return PayrollPensionGroupFrequencyEnums.Weekly;
                else return PayrollPensionGroupFrequencyEnums.Unknown;
            }

            // Unknown falls through the switch and leaves Frequency unchanged. Setting Unknown
            // does not clear a stored code.
            set
            {
                switch (value)
                {
                    case PayrollPensionGroupFrequencyEnums.TwoWeekly:
                        Frequency = "2"; break;
                    case PayrollPensionGroupFrequencyEnums.FourWeekly:
                        Frequency = "4"; break;
                    case PayrollPensionGroupFrequencyEnums.Monthly:
                        Frequency = "M"; break;
                    case PayrollPensionGroupFrequencyEnums.Weekly:
                        Frequency = "W"; break;
                }
            }
        }

        /// <summary>
        /// Included enumerable for 'Frequency' in display text format.
        /// </summary>
        [Computed]
        [Display(Name = "Frequency")]
        public virtual string FrequencyDisplayText
        {
            // This holds the same code table as FrequencyEnum, so a new frequency code must be
            // added to both. Unknown codes show as an empty string.
            get
            {
                if (Frequency == "2") return "2-Weekly";
                else if (Frequency == "4") return "4-Weekly";
                else if (Frequency == "M") return "Monthly";
                else if (Frequency == "W") return "Weekly";
                else return "";
            }
        }

        /// <summary>
        /// Included enumerable values for 'ProviderLink'.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Provider Link")]
        public PayrollPensionGroupProviderLinkEnums ProviderLinkEnum
        {
            get
            {
                // ProviderLink is a decimal, so 2.0 matches Nest. Fractional values such as 2.5,
                // which the Range check of -9 to 99 still allows, read as Unknown.
                if (ProviderLink == PayrollPensionGroupProviderLinkCodes.None) return PayrollPensionGroupProviderLinkEnums.None;
                else if (ProviderLink == PayrollPensionGroupProviderLinkCodes.Nest) return PayrollPensionGroupProviderLinkEnums.Nest;
                else if (ProviderLink == PayrollPensionGroupProviderLinkCodes.Now) return PayrollPensionGroupProviderLinkEnums.Now;
                else return PayrollPensionGroupProviderLinkEnums.Unknown;
            }

            // Unknown leaves ProviderLink unchanged, so the previous code stays stored.
            set
            {
                switch (value)
                {
                    case PayrollPensionGroupProviderLinkEnums.None:
                        ProviderLink = PayrollPensionGroupProviderLinkCodes.None; break;
                    case PayrollPensionGroupProviderLinkEnums.Nest:
                        ProviderLink = PayrollPensionGroupProviderLinkCodes.Nest; break;
                    case PayrollPensionGroupProviderLinkEnums.Now:
                        ProviderLink = PayrollPensionGroupProviderLinkCodes.Now; break;
                }
            }
        }

        /// <summary>
        /// Included enumerable for 'ProviderLink' in display text format.
        /// </summary>
        [Computed]
        [Display(Name = "Provider Link")]
        public virtual string ProviderLinkDisplayText
        {
            // This keeps the same 1, 2 and 3 code table as ProviderLinkEnum, so changes must be
            // made in both places. Unmatched values show as an empty string.
            get
            {
                if (ProviderLink == PayrollPensionGroupProviderLinkCodes.None) return "None";
                else if (ProviderLink == PayrollPensionGroupProviderLinkCodes.Nest) return "NEST";
                else if (ProviderLink == PayrollPensionGroupProviderLinkCodes.Now) return "NOW";
                else return "";
            }
        }

        /// <summary>
        /// Sets the record default values, values are defaulted in the following order: 1) Using the parent <see cref="CompanyDatabase"/>, if populated. 2) Using the database table default, if specified. 3) Using the default value of the variable type.
        /// </summary>
        public void SetDefaultValues()
        {
            // Pre-set default values.
            this.PensionGroupCode = @"";
            this.Description = @"";
            // Frequency defaults to an empty string. A new group therefore reads as Unknown in
            // FrequencyEnum and shows as blank until a code is set.
            this.Frequency = @"";
            this.Memo = @"";
            // A new group defaults to provider code 2, which is Nest in
            // PayrollPensionGroupProviderLinkCodes, not None.
            this.ProviderLink = PayrollPensionGroupProviderLinkCodes.Nest;
            this.SchemeCode = @"";
            // Now() is evaluated separately for each date, so the two values can differ slightly.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Sets (or re-sets) the primary record identifier of the current class instance.
        /// </summary>
        public void SetNewRecordId()
        {
            // This overwrites any existing RecordId. Calling it on a stored record gives it a new
            // key.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Returns a template of the record to allow fields to be specifically copied.
        /// </summary>
        public PayrollPensionGroupCopyRecordRequest CopyRecord()
        {
            return new PayrollPensionGroupCopyRecordRequest(this);
        }

        /// <summary>
        /// Represents the data mapped to the table 'wpngp' that can be specftically copied using the CopyRecord method.
        /// </summary>
        public class PayrollPensionGroupCopyRecordRequest
        {
            private PayrollPensionGroup ParentEntity { get; set; }
            /// <summary>
            /// This property is never read or written in this class.
            /// </summary>
            private PayrollPensionGroup TemplateSalesAccount { get; set; }
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public PayrollPensionGroupCopyRecordRequest(PayrollPensionGroup entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Specifies which fields should be copied.
            /// </summary>
            public PayrollPensionGroupCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier include list. Once it is called, only the named
                // fields are copied.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Specfies a list of fields that should NOT be copied.
            /// </summary>
            public PayrollPensionGroupCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the earlier exclude list. An exclusion overrides an inclusion
                // of the same field.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies the data from this entity into the specified template.
            /// </summary>
            public void Into(PayrollPensionGroup template)
            {
                // With an empty include list all seven fields are copied. The creation and
                // modification dates and the PayrollEmpPensionDetails collection are never copied.
                if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
                if (!this.ExcludedFields.Contains(Fields.Frequency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Frequency))) template.Frequency = this.ParentEntity.Frequency;
                if (!this.ExcludedFields.Contains(Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo))) template.Memo = this.ParentEntity.Memo;
                if (!this.ExcludedFields.Contains(Fields.PensionGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PensionGroupCode))) template.PensionGroupCode = this.ParentEntity.PensionGroupCode;
                if (!this.ExcludedFields.Contains(Fields.ProviderLink) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProviderLink))) template.ProviderLink = this.ParentEntity.ProviderLink;
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SchemeCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SchemeCode))) template.SchemeCode = this.ParentEntity.SchemeCode;
            }

            /// <summary>
            /// Returns a new <see cref="PayrollPensionGroup"/> with the copied data from the parent.
            /// </summary>
            public PayrollPensionGroup AsPayrollPensionGroup()
            {
                PayrollPensionGroup result;

                // With a context, the new record is created without defaults but with a new id.
                // Without one, a bare instance with no id is filled only with the copied fields.
                if (this.ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollPensionGroup(false, true);
                else
                    result = new PayrollPensionGroup();

                this.Into(result);
                return result;
            }
        }

        /// <summary>
        /// Defines the available <see cref="PayrollPensionGroup"/> fields to be specified when using the CopyRecord method in <see cref="PayrollPensionGroup.PayrollPensionGroupCopyRecordRequest"/>.
        /// </summary>
        public enum Fields
        {
            Description,
            Frequency,
            Memo,
            PensionGroupCode,
            ProviderLink,
            RecordStatus,
            SchemeCode
        }
    }
}
