using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Database row for file/table 'dmnotes'.
    /// </summary>
    [Table("dmnotes")]
    public class CRMNote : CoreModelClass
    {
        /// <summary>
        /// Direct Access File/Table name ('dmnotes').
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute on the class and GetDatabaseTableName, or direct
            // table access and the mapping will point at different tables.
            return "dmnotes";
        }

        /// <summary>
        /// Direct Access File/Table name - static version ('dmnotes').
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for use without an instance. It must stay the same
            // string.
            return "dmnotes";
        }

        /// <summary>
        /// Constructor for CRMNote. Required for loading from a data source.
        /// Missing fields will attract a default value if one has been specifed
        /// in the table schema.
        /// </summary>
        public CRMNote()
        {
        }

        /// <summary>
        /// Constructor for CRMNote with optional parameters for
        /// alteration of default database operation behaviour.
        /// </summary>
        /// <param name="parentContext">If set to an existing database context, current database context will be bypassed and entity record creation/load/save operations will occur under supplied context (default is null).</param>
        /// <param name="setDefaultValues">If set to false, the entity property members will not be set to store their predefined default values (default is true).</param>
        /// <param name="setRecordNewId">If set to false a new record identity will NOT be generated (default is true).</param>
        public CRMNote(CompanyDatabase parentContext, bool setDefaultValues = true, bool setRecordNewId = true)
        {
            // The context is stored before the default and identity steps, so those steps run with
            // the caller's context already in place.
            ParentContext = parentContext;

            // When this is false, the string fields stay null and the date fields keep DateTime
            // defaults until the caller sets them.
            if (setDefaultValues)
                SetDefaultValues();

            // RecordId is assigned only here or through a direct call to SetNewRecordId. The
            // parameterless constructor used for loading never generates one.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set all field properties to their schema-defined default values.
        /// </summary>
        public void SetDefaultValues()
        {
            // NoteID comes from JxNewId while RecordId comes from NewId, so a new note carries two
            // separately generated keys.
            NoteID = JxNewId();
            // Text fields start as "" rather than null. NoteTime and Subject are marked required,
            // so they count as specified only once a caller fills them in.
            NoteTime = "";
            NoteText = "";
            NoteHistoryType = "";
            Attachment = "";
            ActivityType = "";
            Result = "";
            Subject = "";
            StockReference = "";
            HistoryText = "";
            OutlookStoreID = "";
            OutlookEntryId = "";
            MailMergeTemplateCode = "";
            // Now() is called twice, so the creation and modification stamps are taken separately
            // and are not guaranteed to be equal.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active, so every note given defaults starts
            // active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Assign a new key from the auto-generated key number.
        /// If this is the first call, auto-generate number needs to be
        /// set up manually. <see cref="CoreModelClass.RecordId"/>
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any RecordId already held. Calling this on a loaded note gives it a new
            // identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Copy the current <see cref="CRMNote"/>.
        /// </summary>
        /// <returns></returns>
        public CRMNoteCopyRecordRequest CopyRecord()
        {
            // Returns a request bound to this note as the source. Nothing is copied until Into or
            // AsCRMNote is called, so filters can be chained first.
            return new CRMNoteCopyRecordRequest(this);
        }

        #region CRMNote Properties

        /// <summary>
        /// NoteID. Field name: noteid.
        /// </summary>
        [Column("noteid")]
        [Display(Name = "Note ID")]
        [OperaRequired(ErrorMessage = "Note ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int NoteID { get; set; }

        /// <summary>
        /// [Obsolete] NoteID. FieldName: noteid.
        /// </summary>
        [Obsolete("Use property 'NoteID' instead.", true)]
        [NotMapped]
        public virtual int _noteid { get; set; }

        /// <summary>
        /// ContactID. Field name: contid.
        /// </summary>
        [Column("contid")]
        [Display(Name = "Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int ContactID { get; set; }

        /// <summary>
        /// [Obsolete] ContactID. FieldName: contid.
        /// </summary>
        [Obsolete("Use property 'ContactID' instead.", true)]
        [NotMapped]
        public virtual int _contid { get; set; }

        /// <summary>
        /// ActivityID. Field name: activid.
        /// </summary>
        [Column("activid")]
        [Display(Name = "Activity ID")]
        public virtual int ActivityID { get; set; }

        /// <summary>
        /// [Obsolete] ActivityID. FieldName: activid.
        /// </summary>
        [Obsolete("Use property 'ActivityID' instead.", true)]
        [NotMapped]
        public virtual int _activid { get; set; }

        /// <summary>
        /// ContactGroupID. Field name: groupid.
        /// </summary>
        [Column("groupid")]
        [Display(Name = "Contact Group ID")]
        public virtual int ContactGroupID { get; set; }

        /// <summary>
        /// [Obsolete] ContactGroupID. FieldName: groupid.
        /// </summary>
        [Obsolete("Use property 'ContactGroupID' instead.", true)]
        [NotMapped]
        public virtual int _groupid { get; set; }

        /// <summary>
        /// OwnerID. Field name: ownerid.
        /// </summary>
        [Column("ownerid")]
        [Display(Name = "Owner ID")]
        [OperaRequired(ErrorMessage = "Owner ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int OwnerID { get; set; }

        /// <summary>
        /// [Obsolete] OwnerID. FieldName: ownerid.
        /// </summary>
        [Obsolete("Use property 'OwnerID' instead.", true)]
        [NotMapped]
        public virtual int _ownerid { get; set; }

        /// <summary>
        /// Date. Field name: notedate.
        /// </summary>
        [Column("notedate")]
        [Display(Name = "Note Date")]
        [OperaRequired(ErrorMessage = "Note Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime? NoteDate { get; set; }

        /// <summary>
        /// [Obsolete] Date. FieldName: notedate.
        /// </summary>
        [Obsolete("Use property 'NoteDate' instead.", true)]
        [NotMapped]
        public virtual DateTime? _notedate { get; set; }

        /// <summary>
        /// Time. Field name: notetime.
        /// </summary>
        [Column("notetime")]
        [Display(Name = "Note Time")]
        [OperaRequired(ErrorMessage = "Note Time must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String NoteTime { get; set; }

        /// <summary>
        /// [Obsolete] Time. FieldName: notetime.
        /// </summary>
        [Obsolete("Use property 'NoteTime' instead.", true)]
        [NotMapped]
        public virtual String _notetime { get; set; }

        /// <summary>
        /// Duration. Field name: duration.
        /// </summary>
        [Column("duration")]
        [Display(Name = "Duration")]
        [Range(typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Duration { get; set; }

        /// <summary>
        /// [Obsolete] Duration. FieldName: duration.
        /// </summary>
        [Obsolete("Use property 'Duration' instead.", true)]
        [NotMapped]
        public virtual decimal _duration { get; set; }

        /// <summary>
        /// NoteText. Field name: notetext.
        /// </summary>
        [Column("notetext")]
        [Display(Name = "Note Text")]
        public virtual String NoteText { get; set; }

        /// <summary>
        /// [Obsolete] NoteText. FieldName: notetext.
        /// </summary>
        [Obsolete("Use property 'NoteText' instead.", true)]
        [NotMapped]
        public virtual String _notetext { get; set; }

        /// <summary>
        /// CreatedID. Field name: createdid.
        /// </summary>
        [Column("createdid")]
        [Display(Name = "Created ID")]
        public virtual int CreatedID { get; set; }

        /// <summary>
        /// [Obsolete] CreatedID. FieldName: createdid.
        /// </summary>
        [Obsolete("Use property 'CreatedID' instead.", true)]
        [NotMapped]
        public virtual int _createdid { get; set; }

        /// <summary>
        /// CreatedOn. Field name: createdon.
        /// </summary>
        [Column("createdon")]
        [Display(Name = "Created  On")]
        public virtual DateTime? CreatedOn { get; set; }

        /// <summary>
        /// [Obsolete] CreatedOn. FieldName: createdon.
        /// </summary>
        [Obsolete("Use property 'CreatedOn' instead.", true)]
        [NotMapped]
        public virtual DateTime? _createdon { get; set; }

        /// <summary>
        /// ChangedOn. Field name: changedon.
        /// </summary>
        [Column("changedon")]
        [Display(Name = "Changed On")]
        public virtual DateTime? ChangedOn { get; set; }

        /// <summary>
        /// [Obsolete] ChangedOn. FieldName: changedon.
        /// </summary>
        [Obsolete("Use property 'ChangedOn' instead.", true)]
        [NotMapped]
        public virtual DateTime? _changedon { get; set; }

        /// <summary>
        /// NoteHistoryType. Field name: notetype.
        /// </summary>
        [Column("notetype")]
        [Display(Name = "Note/History Type")]
        public virtual String NoteHistoryType { get; set; }

        /// <summary>
        /// [Obsolete] NoteHistoryType. FieldName: notetype.
        /// </summary>
        [Obsolete("Use property 'NoteHistoryType' instead.", true)]
        [NotMapped]
        public virtual String _notetype { get; set; }

        /// <summary>
        /// Attachment. Field name: docpath.
        /// </summary>
        [Column("docpath")]
        [Display(Name = "Attachment")]
        public virtual String Attachment { get; set; }

        /// <summary>
        /// [Obsolete] Attachment. FieldName: docpath.
        /// </summary>
        [Obsolete("Use property 'Attachment' instead.", true)]
        [NotMapped]
        public virtual String _docpath { get; set; }

        /// <summary>
        /// ActivityType. Field name: activtype.
        /// </summary>
        [Column("activtype")]
        [Display(Name = "Activity Type")]
        public virtual String ActivityType { get; set; }

        /// <summary>
        /// [Obsolete] ActivityType. FieldName: activtype.
        /// </summary>
        [Obsolete("Use property 'ActivityType' instead.", true)]
        [NotMapped]
        public virtual String _activtype { get; set; }

        /// <summary>
        /// Result. Field name: result.
        /// </summary>
        [Column("result")]
        [Display(Name = "Result")]
        public virtual String Result { get; set; }

        /// <summary>
        /// [Obsolete] Result. FieldName: result.
        /// </summary>
        [Obsolete("Use property 'Result' instead.", true)]
        [NotMapped]
        public virtual String _result { get; set; }

        /// <summary>
        /// Subject. Field name: subject.
        /// </summary>
        [Column("subject")]
        [Display(Name = "Subject")]
        [OperaRequired(ErrorMessage = "Subject must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual String Subject { get; set; }

        /// <summary>
        /// [Obsolete] Subject. FieldName: subject.
        /// </summary>
        [Obsolete("Use property 'Subject' instead.", true)]
        [NotMapped]
        public virtual String _subject { get; set; }

        /// <summary>
        /// SalesProjectID. Field name: sprojid.
        /// </summary>
        [Column("sprojid")]
        [Display(Name = "Sales Project ID")]
        public virtual int SalesProjectID { get; set; }

        /// <summary>
        /// [Obsolete] SalesProjectID. FieldName: sprojid.
        /// </summary>
        [Obsolete("Use property 'SalesProjectID' instead.", true)]
        [NotMapped]
        public virtual int _sprojid { get; set; }

        /// <summary>
        /// HelpdeskID. Field name: helpid.
        /// </summary>
        [Column("helpid")]
        [Display(Name = "Helpdesk ID")]
        public virtual int HelpdeskID { get; set; }

        /// <summary>
        /// [Obsolete] HelpdeskID. FieldName: helpid.
        /// </summary>
        [Obsolete("Use property 'HelpdeskID' instead.", true)]
        [NotMapped]
        public virtual int _helpid { get; set; }

        /// <summary>
        /// ServiceContractID. Field name: servid.
        /// </summary>
        [Column("servid")]
        [Display(Name = "Service Contract ID")]
        public virtual int ServiceContractID { get; set; }

        /// <summary>
        /// [Obsolete] ServiceContractID. FieldName: servid.
        /// </summary>
        [Obsolete("Use property 'ServiceContractID' instead.", true)]
        [NotMapped]
        public virtual int _servid { get; set; }

        /// <summary>
        /// EquipmentID. Field name: eregid.
        /// </summary>
        [Column("eregid")]
        [Display(Name = "Equipment ID")]
        public virtual int EquipmentID { get; set; }

        /// <summary>
        /// [Obsolete] EquipmentID. FieldName: eregid.
        /// </summary>
        [Obsolete("Use property 'EquipmentID' instead.", true)]
        [NotMapped]
        public virtual int _eregid { get; set; }

        /// <summary>
        /// StockReference. Field name: stockref.
        /// </summary>
        [Column("stockref")]
        [Display(Name = "Stock Reference")]
        public virtual String StockReference { get; set; }

        /// <summary>
        /// [Obsolete] StockReference. FieldName: stockref.
        /// </summary>
        [Obsolete("Use property 'StockReference' instead.", true)]
        [NotMapped]
        public virtual String _stockref { get; set; }

        /// <summary>
        /// HistoryText. Field name: histtext.
        /// </summary>
        [Column("histtext")]
        [Display(Name = "History Text")]
        public virtual String HistoryText { get; set; }

        /// <summary>
        /// [Obsolete] HistoryText. FieldName: histtext.
        /// </summary>
        [Obsolete("Use property 'HistoryText' instead.", true)]
        [NotMapped]
        public virtual String _histtext { get; set; }

        /// <summary>
        /// OutlookStoreID. Field name: cstoreid.
        /// </summary>
        [Column("cstoreid")]
        [Display(Name = "Outlook Store ID")]
        public virtual String OutlookStoreID { get; set; }

        /// <summary>
        /// [Obsolete] OutlookStoreID. FieldName: cstoreid.
        /// </summary>
        [Obsolete("Use property 'OutlookStoreID' instead.", true)]
        [NotMapped]
        public virtual String _cstoreid { get; set; }

        /// <summary>
        /// OutlookEntryId. Field name: centryid.
        /// </summary>
        [Column("centryid")]
        [Display(Name = "Outlook Entry ID")]
        public virtual String OutlookEntryId { get; set; }

        /// <summary>
        /// [Obsolete] OutlookEntryId. FieldName: centryid.
        /// </summary>
        [Obsolete("Use property 'OutlookEntryId' instead.", true)]
        [NotMapped]
        public virtual String _centryid { get; set; }

        /// <summary>
        /// Cost. Field name: cost.
        /// </summary>
        [Column("cost")]
        [Display(Name = "Cost [Not Used]")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CostNotUsed { get; set; }

        /// <summary>
        /// [Obsolete] Cost. FieldName: cost.
        /// </summary>
        [Obsolete("Use property 'CostNotUsed' instead.", true)]
        [NotMapped]
        public virtual decimal _cost { get; set; }

        /// <summary>
        /// ContractPeriod. Field name: servperiod.
        /// </summary>
        [Column("servperiod")]
        [Display(Name = "Contract Period")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ContractPeriod { get; set; }

        /// <summary>
        /// [Obsolete] ContractPeriod. FieldName: servperiod.
        /// </summary>
        [Obsolete("Use property 'ContractPeriod' instead.", true)]
        [NotMapped]
        public virtual decimal _servperiod { get; set; }

        /// <summary>
        /// MailMergeTemplateCode. Field name: mmtemplate.
        /// </summary>
        [Column("mmtemplate")]
        [Display(Name = "Mail Merge Template")]
        public virtual String MailMergeTemplateCode { get; set; }

        /// <summary>
        /// [Obsolete] MailMergeTemplateCode. FieldName: mmtemplate.
        /// </summary>
        [Obsolete("Use property 'MailMergeTemplateCode' instead.", true)]
        [NotMapped]
        public virtual String _mmtemplate { get; set; }

        /// <summary>
        /// RecordCreationDate. Field name: datecreated.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// [Obsolete] RecordCreationDate. FieldName: datecreated.
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// RecordLastModifiedDate. Field name: datemodified.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// [Obsolete] RecordLastModifiedDate. FieldName: datemodified.
        /// </summary>
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Account state. Field name: state.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// [Obsolete] RecordStatus. FieldName: state.
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        [NotMapped]
        public virtual short _state { get; set; }

        /// <summary>
        /// Entity source: property 'LinkedCRMContactRelationKey' Linking model: CRMContact.
        /// </summary>
        [Display(Name = "Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }

        /// <summary>
        /// Entity source: property 'LinkedCRMSalesProjectRelationKey' Linking model: CRMSalesProject.
        /// </summary>
        [Display(Name = "Sales Project")]
        public virtual CRMSalesProject CRMSalesProject { get; set; }

        /// <summary>
        /// Entity source: property 'LinkedCRMMailMergeTemplateRelationKey' Linking model: CRMMailMergeTemplate.
        /// </summary>
        [Display(Name = "Mail Merge Template")]
        public virtual CRMMailMergeTemplate CRMMailMergeTemplate { get; set; }

        /// <summary>
        /// Entity Type 'RecordStatusTypes'
        /// </summary>
        [NotMapped, Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Computed from RecordStatus on each read and not stored, since the property is
            // NotMapped.
            get
            {
                var active = 1;
                var deleted = 2;
                var transaction = 3;
                // Maps the stored short to the enum: 1 is Active, 2 is Deleted and 3 is
                // Transaction. Any other value, including 0 on a note built with the parameterless
                // constructor, reads as UnknownType.
                return ((this)?.RecordStatus == active) ? RecordStatusTypes.Active :
                    ((this)?.RecordStatus == deleted) ? RecordStatusTypes.Deleted :
                    ((this)?.RecordStatus == transaction) ? RecordStatusTypes.Transaction :
                    RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Assigning Transaction or UnknownType
                // leaves RecordStatus as it was, so reading RecordStatusType back can differ from
                // what was assigned.
                switch (value)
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
        #endregion

        #region CRMNote copy-record functionality

        /// <summary>
        /// CRMNote copy-record functionality.
        /// </summary>
        public class CRMNoteCopyRecordRequest
        {
            /// <summary>
            /// The note that values are copied from. Into reads it on every call, so one request
            /// can fill several targets.
            /// </summary>
            private CRMNote ParentEntity { get; set; }

            private CRMNote TemplateSalesAccount { get; set; }

            /// <summary>
            /// Starts empty, and an empty list means every field is eligible for copying.
            /// </summary>
            private List<CRMNote.Fields> IncludedFields { get; set; } = new List<CRMNote.Fields>();

            private List<CRMNote.Fields> ExcludedFields { get; set; } = new List<CRMNote.Fields>();

            public CRMNoteCopyRecordRequest(CRMNote entity)
            {
                // Holds the source note by reference, so later changes to it before Into runs are
                // what get copied.
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any list set by an earlier call rather than adding to it.
            /// WithFields(A).WithFields(B) copies only B. The required first argument means the
            /// list is never empty after this call, so "copy all" can only come from never calling
            /// it.
            /// </summary>
            public CRMNoteCopyRecordRequest WithFields(CRMNote.Fields field, params CRMNote.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                // The single field is appended after the params array, so the list order is
                // irrelevant. Only membership is tested, and a field passed twice has the same
                // effect as passing it once.
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list in the same way as WithFields.
            /// ExceptFields(A).ExceptFields(B) excludes only B.
            /// </summary>
            public CRMNoteCopyRecordRequest ExceptFields(CRMNote.Fields field, params CRMNote.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each chosen field from the source note into the given note and leaves the
            /// rest of that note untouched. A field is copied when it is not in the excluded list
            /// and either the included list is empty or contains it. Exclusion always wins:
            /// WithFields(Subject).ExceptFields(Subject) copies nothing. RecordId,
            /// RecordCreationDate and RecordLastModifiedDate have no Fields member, so they are
            /// never copied.
            /// </summary>
            public void Into(CRMNote template)
            {
                if (!ExcludedFields.Contains(Fields.ActivityID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ActivityID)))
                    template.ActivityID = ParentEntity.ActivityID;

                if (!ExcludedFields.Contains(Fields.ActivityType) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ActivityType)))
                    template.ActivityType = ParentEntity.ActivityType;

                if (!ExcludedFields.Contains(Fields.Attachment) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Attachment)))
                    template.Attachment = ParentEntity.Attachment;

                if (!ExcludedFields.Contains(Fields.ChangedOn) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ChangedOn)))
                    template.ChangedOn = ParentEntity.ChangedOn;

                if (!ExcludedFields.Contains(Fields.ContactGroupID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ContactGroupID)))
                    template.ContactGroupID = ParentEntity.ContactGroupID;

                if (!ExcludedFields.Contains(Fields.ContactID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ContactID)))
                    template.ContactID = ParentEntity.ContactID;

                if (!ExcludedFields.Contains(Fields.ContractPeriod) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ContractPeriod)))
                    template.ContractPeriod = ParentEntity.ContractPeriod;

                if (!ExcludedFields.Contains(Fields.CostNotUsed) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CostNotUsed)))
                    template.CostNotUsed = ParentEntity.CostNotUsed;

                if (!ExcludedFields.Contains(Fields.CreatedID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CreatedID)))
                    template.CreatedID = ParentEntity.CreatedID;

                if (!ExcludedFields.Contains(Fields.CreatedOn) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CreatedOn)))
                    template.CreatedOn = ParentEntity.CreatedOn;

                if (!ExcludedFields.Contains(Fields.Duration) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Duration)))
                    template.Duration = ParentEntity.Duration;

                if (!ExcludedFields.Contains(Fields.EquipmentID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.EquipmentID)))
                    template.EquipmentID = ParentEntity.EquipmentID;

                if (!ExcludedFields.Contains(Fields.HelpdeskID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.HelpdeskID)))
                    template.HelpdeskID = ParentEntity.HelpdeskID;

                if (!ExcludedFields.Contains(Fields.HistoryText) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.HistoryText)))
                    template.HistoryText = ParentEntity.HistoryText;

                if (!ExcludedFields.Contains(Fields.MailMergeTemplateCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.MailMergeTemplateCode)))
                    template.MailMergeTemplateCode = ParentEntity.MailMergeTemplateCode;

                if (!ExcludedFields.Contains(Fields.NoteDate) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NoteDate)))
                    template.NoteDate = ParentEntity.NoteDate;

                if (!ExcludedFields.Contains(Fields.NoteHistoryType) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NoteHistoryType)))
                    template.NoteHistoryType = ParentEntity.NoteHistoryType;

                // With no filters NoteID is copied too, so the target ends up with the same NoteID
                // as the source unless NoteID is excluded or left out of the included list.
                if (!ExcludedFields.Contains(Fields.NoteID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NoteID)))
                    template.NoteID = ParentEntity.NoteID;

                if (!ExcludedFields.Contains(Fields.NoteText) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NoteText)))
                    template.NoteText = ParentEntity.NoteText;

                if (!ExcludedFields.Contains(Fields.NoteTime) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.NoteTime)))
                    template.NoteTime = ParentEntity.NoteTime;

                if (!ExcludedFields.Contains(Fields.OutlookEntryId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OutlookEntryId)))
                    template.OutlookEntryId = ParentEntity.OutlookEntryId;

                if (!ExcludedFields.Contains(Fields.OutlookStoreID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OutlookStoreID)))
                    template.OutlookStoreID = ParentEntity.OutlookStoreID;

                if (!ExcludedFields.Contains(Fields.OwnerID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.OwnerID)))
                    template.OwnerID = ParentEntity.OwnerID;

                // RecordStatus is copied as the raw short value, so a deleted source (2) gives a
                // deleted target unless this field is filtered out.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Result) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Result)))
                    template.Result = ParentEntity.Result;

                if (!ExcludedFields.Contains(Fields.SalesProjectID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.SalesProjectID)))
                    template.SalesProjectID = ParentEntity.SalesProjectID;

                if (!ExcludedFields.Contains(Fields.ServiceContractID) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ServiceContractID)))
                    template.ServiceContractID = ParentEntity.ServiceContractID;

                if (!ExcludedFields.Contains(Fields.StockReference) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;

                if (!ExcludedFields.Contains(Fields.Subject) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.Subject)))
                    template.Subject = ParentEntity.Subject;
            }

            /// <summary>
            /// Builds a fresh note and fills it from the source. With a parent context the note
            /// comes from the context's GetNewCRMNote(false, true). Without one, the parameterless
            /// constructor sets no defaults and no RecordId. In that case any string field that is
            /// not copied stays null rather than "", and RecordStatus stays 0.
            /// </summary>
            public CRMNote AsCRMNote()
            {
                // The context is read from the source note, so the new note is created under the
                // same database context as the note it copies.
                var entity = (this.ParentEntity.ParentContext != null)
                    ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewCRMNote(false, true)
                    : new CRMNote();

                // Into runs after construction, so copied values overwrite whatever the new note
                // was created with.
                Into(entity);

                return entity;
            }
        }

        /// <summary>
        /// Fields for CRMNote.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member must keep a matching branch in Into. A member added here without one is
            /// accepted by WithFields and ExceptFields but is never copied.
            /// </summary>
            ActivityID,
            ActivityType,
            Attachment,
            ChangedOn,
            ContactGroupID,
            ContactID,
            ContractPeriod,
            CostNotUsed,
            CreatedID,
            CreatedOn,
            Duration,
            EquipmentID,
            HelpdeskID,
            HistoryText,
            MailMergeTemplateCode,
            NoteDate,
            NoteHistoryType,
            NoteID,
            NoteText,
            NoteTime,
            OutlookEntryId,
            OutlookStoreID,
            OwnerID,
            RecordStatus,
            Result,
            SalesProjectID,
            ServiceContractID,
            StockReference,
            Subject,
        }

        #endregion
    }
}
