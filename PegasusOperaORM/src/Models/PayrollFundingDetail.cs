using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// ORM Entity Model for the <b>PayrollFundingDetail</b> class
    /// </summary>
    [Table("wfund")]
    public class PayrollFundingDetail : CoreModelClass
    {
        /// <summary>
        /// Gets the name of the table being mapped to in the database
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute on the class and GetDatabaseTableName.
            return "wfund";
        }

        /// <summary>
        /// <para>Gets the name of the table being mapped to in the database</para>
        /// <para>Static method to retrieve the table name for class usage w/o requiring instantiation of this class</para>
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Must match GetTableName and the Table attribute so static and instance lookups name
            // the same table.
            return "wfund";
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PayrollFundingDetail"/> model
        /// </summary>
        public PayrollFundingDetail()
        {
            // Nothing to see here...
            // Used by LINQ.. do not remove!
        }

        /// <summary>
        /// Initialises a new instance of the <see cref="PayrollFundingDetail"/> model with values set by <c>parentContext</c>
        /// </summary>
        public PayrollFundingDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before defaults and the id are set, so SetDefaultValues and
            // SetNewRecordId run with ParentContext already available.
            ParentContext = parentContext;

            // Set default values?
            if (setDefaultValues)
                SetDefaultValues();

            // Set default record id
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets default values on the <see cref="PayrollFundingDetail"/> record properties
        /// </summary>
        public void SetDefaultValues()
        {
            /* Note | These properties reflect the actual database field name and not the
             * alias (if any) specified in the DataColumnConfig
             */
            TaxYear = "";
            // Character fields are set to empty strings rather than left null; CreationDate,
            // AmendmentDate and DateFundingReceived stay null because they are nullable dates.
            Reference = "";
            Memo = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";

            // RecordCreationDate and RecordLastModifiedDate are non-nullable and marked
            // OperaRequired, so leaving them at DateTime's default would presumably fail that
            // check; Now() is called twice, so the two stamps may differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active.
            RecordStatus = 1; 

        }

        /// <summary>
        /// Sets a new record identifier on the <see cref="PayrollFundingDetail"/> record properties
        /// </summary> 
        public void SetNewRecordId()
        {
            // Only called when the caller asks for it, so an entity built with setRecordNewId
            // false keeps whatever RecordId it was given.
            RecordId = NewId();
        }

        #region Utility Methods

        ///  <summary>
        /// Copies a source PayrollFundingDetail's properties to another instance of PayrollFundingDetail selectively
        /// <para>
        /// The source instance is <c>[this]</c> (<c>Me</c> instance in VB.NET) and the target can be defined after calling
        /// WithFields() as parameters of the WithFields method
        /// </para>
        ///  </summary>
        ///  <returns> The <c>Models.PayrollFundingDetail.PayrollFundingDetailCopyRecordRequest</c> class being invoked</returns>
        public PayrollFundingDetailCopyRecordRequest CopyRecord() => new PayrollFundingDetailCopyRecordRequest(this);

        /// <summary>        
        /// <para>
        /// The <c>PayrollFundingDetail</c> request helper/wrapper/intermediary class used to evaluate CopyRecord()
        /// arguments defining the subset of fields to copy records from
        /// </para>
        /// </summary>
        public class PayrollFundingDetailCopyRecordRequest
        {
            private PayrollFundingDetail ParentEntity { get; set; }
            /// <summary>
            /// This property is never read or written inside the request.
            /// </summary>
            private PayrollFundingDetail TemplateSalesAccount { get; set; }

            /// <summary>
            /// Starts empty so that Into copies every field when WithFields was never called; an
            /// empty list means "all", not "none".
            /// </summary>
            private List<PayrollFundingDetail.Fields> IncludedFields { get; set; } = new List<PayrollFundingDetail.Fields>();
            
            /// <summary>
            /// Starts empty so that nothing is excluded unless ExceptFields is called.
            /// </summary>
            private List<PayrollFundingDetail.Fields> ExcludedFields { get; set; } = new List<PayrollFundingDetail.Fields>();

            /// <summary>
            /// The entity passed in is the source of every copy; Into reads from it and never
            /// writes to it.
            /// </summary>
            public PayrollFundingDetailCopyRecordRequest(PayrollFundingDetail entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Specifies a collection of <see cref="Models.PayrollFundingDetail.Fields"/> to copy into the target account
            /// </summary>
            public PayrollFundingDetailCopyRecordRequest WithFields(PayrollFundingDetail.Fields field, params PayrollFundingDetail.Fields[] fields)
            {
                // Each call replaces the earlier inclusion list rather than adding to it, so only
                // the last WithFields call counts.
                IncludedFields = fields.ToList();
                // The first argument is taken separately so the method cannot be called with no
                // fields; it is appended after the params values, and the order makes no
                // difference because the list is only read through Contains and Any.
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Specifies a collection of <see cref="Models.PayrollFundingDetail.Fields"/> to exclude from the target account
            /// </summary>
            public PayrollFundingDetailCopyRecordRequest ExceptFields(PayrollFundingDetail.Fields field, params PayrollFundingDetail.Fields[] fields)
            {
                // Like WithFields, a later ExceptFields call discards the earlier exclusion list.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// <para>
            /// Specifies a target <see cref="Models.PayrollFundingDetail"/> to copy properties into based
            /// on the defined <see cref="WithFields"/> or <see cref="ExceptFields"/>
            /// </para>
            /// <para>
            /// If neither <see cref="WithFields"/> or <see cref="ExceptFields"/> are specified before calling <see cref="Into"/>,
            /// all fields will be copied
            /// </para>
            /// </summary>
            /// <param name="template">The <see cref="Models.PayrollFundingDetail"/> target to copy to (this instance is <c>Source</c>)</param>
            public void Into(PayrollFundingDetail template)
            {
                 // A field is copied only if it is not excluded and either no WithFields list was
                 // given or the field is in it; exclusion wins, so a field named in both
                 // WithFields and ExceptFields is not copied. Example: WithFields(Memo, Reference)
                 // then ExceptFields(Memo) copies only Reference.
                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.AmendmentDate) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.AmendmentDate)))
                	 template.AmendmentDate = ParentEntity.AmendmentDate;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.AmendmentTime) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.AmendmentTime)))
                	 template.AmendmentTime = ParentEntity.AmendmentTime;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.AmendmentUser) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.AmendmentUser)))
                	 template.AmendmentUser = ParentEntity.AmendmentUser;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.CreationDate) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.CreationDate)))
                	 template.CreationDate = ParentEntity.CreationDate;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.CreationTime) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.CreationTime)))
                	 template.CreationTime = ParentEntity.CreationTime;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.CreationUser) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.CreationUser)))
                	 template.CreationUser = ParentEntity.CreationUser;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.DateFundingReceived) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.DateFundingReceived)))
                	 template.DateFundingReceived = ParentEntity.DateFundingReceived;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.FundingAmount) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.FundingAmount)))
                	 template.FundingAmount = ParentEntity.FundingAmount;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.FundingType) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.FundingType)))
                	 template.FundingType = ParentEntity.FundingType;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.Memo) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.Memo)))
                	 template.Memo = ParentEntity.Memo;

                 // RecordStatus is copied like any other field, so a copy of a deleted record
                 // (state 2) is also deleted unless RecordStatus is excluded.
                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.RecordStatus)))
                	 template.RecordStatus = ParentEntity.RecordStatus;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.Reference) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.Reference)))
                	 template.Reference = ParentEntity.Reference;

                 if (!ExcludedFields.Contains(PayrollFundingDetail.Fields.TaxYear) && (!IncludedFields.Any() || IncludedFields.Contains(PayrollFundingDetail.Fields.TaxYear)))
                	 template.TaxYear = ParentEntity.TaxYear;
            }

            /// <summary>
            /// Returns an instance of <see cref="PayrollFundingDetail"/> with properties set to match the defined selections in this instance
            /// </summary>
            public PayrollFundingDetail AsPayrollFundingDetail()
            {
                /* 
                * Instantiate a new instance of the target class - if a parent context is present
                */
                var entity = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollFundingDetail(initialiseValues: false, initialiseRecordId: true)
                    : new PayrollFundingDetail();

                // The new entity is built with setDefaultValues false, so any field that the
                // selection skips keeps its type default (null strings, zero amounts, RecordStatus
                // 0) rather than the SetDefaultValues values, unless GetNewPayrollFundingDetail
                // sets them anyway.
                Into(entity);

                // When the source has a parent context the copy carries a new RecordId; without
                // one, RecordId, RecordCreationDate and RecordLastModifiedDate stay at their type
                // defaults because they are not in Fields and are never copied.
                return entity;
            }
        }
        #endregion
        /// <summary>
        /// Represents the values <c>PayrollFundingDetail.Fields</c> enumeration
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Into tests these members one by one, so a new column needs both a member here and a
            /// matching check in Into or it is never copied.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            DateFundingReceived,
            FundingAmount,
            FundingType,
            Memo,
            RecordStatus,
            Reference,
            TaxYear
        }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="TaxYear"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_year</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual string _wv_year { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="FundingType"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_type</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'FundingType' instead.", true)]
        public virtual decimal _wv_type { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="DateFundingReceived"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_dterec</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'DateFundingReceived' instead.", true)]
        public virtual DateTime? _wv_dterec { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="FundingAmount"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_amount</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'FundingAmount' instead.", true)]
        public virtual decimal _wv_amount { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="Reference"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_ref</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _wv_ref { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="Memo"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>wv_memo</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _wv_memo { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="CreationDate"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_crdate</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="CreationTime"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_crtime</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="CreationUser"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_cruser</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="AmendmentDate"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_amdate</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="AmendmentTime"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_amtime</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="AmendmentUser"/> instead</summary>		
        /// <remarks>Mapped from DB Field <c>sq_amuser</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="RecordCreationDate"/> instead</summary>
        /// <remarks>Mapped from DB Field <c>datecreated</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="RecordLastModifiedDate"/> instead</summary>
        /// <remarks>Mapped from DB Field <c>datemodified</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary><b>DEPRECATED</b> - Use property <see cref="RecordStatus"/> instead</summary>
        /// <remarks>Mapped from DB Field <c>state</c></remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #region DB FIELD PROPERTIES

        /// <remarks>Mapped from DB Field <c>wfund.wv_year (char)</c></remarks>
        [Column("wv_year")]
        [Display(Name="Tax Year")]
        public virtual string TaxYear { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.wv_type (decimal)</c></remarks>
        [Column("wv_type")]
        [Display(Name="Funding Type")]

        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FundingType { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.wv_dterec (date)</c></remarks>
        [Column("wv_dterec")]
        [Display(Name="Date Funding Received")]
        public virtual DateTime? DateFundingReceived { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.wv_amount (money)</c></remarks>
        [Column("wv_amount")]
        [Display(Name="Funding Amount")]

        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal FundingAmount { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.wv_ref (char)</c></remarks>
        [Column("wv_ref")]
        [Display(Name="Reference")]
        public virtual string Reference { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.wv_memo (char)</c></remarks>
        [Column("wv_memo")]
        [Display(Name="Memo")]
        public virtual string Memo { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_crdate (date)</c></remarks>
        [Column("sq_crdate")]
        [Display(Name="Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_crtime (char)</c></remarks>
        [Column("sq_crtime")]
        [Display(Name="Creation Time")]
        public virtual string CreationTime { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_cruser (char)</c></remarks>
        [Column("sq_cruser")]
        [Display(Name="Creation User")]
        public virtual string CreationUser { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_amdate (date)</c></remarks>
        [Column("sq_amdate")]
        [Display(Name="Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_amtime (char)</c></remarks>
        [Column("sq_amtime")]
        [Display(Name="Amendment Time")]
        public virtual string AmendmentTime { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.sq_amuser (char)</c></remarks>
        [Column("sq_amuser")]
        [Display(Name="Amendment User")]
        public virtual string AmendmentUser { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.datecreated (datetime)</c></remarks>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.datemodified (datetime)</c></remarks>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <remarks>Mapped from DB Field <c>wfund.state (smallint)</c></remarks>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        #endregion




        /// <summary>
        /// <para>Gets or sets the <see cref="RecordStatus"/> property value as a <c>RecordStatus.Types</c></para>
        /// </summary> 
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Only the codes 1, 2 and 3 map to named types; any other stored value, including 0 on
            // an entity built without defaults, reads as UnknownType.
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written; setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so reading the property back can return a different type
                // from the one just set.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Must stay in step with the active constant in the getter and the value
                        // given by SetDefaultValues.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Must stay in step with the deleted constant in the getter.
                        RecordStatus = 2;
                        break;
                }
            }
        }
    }
}
