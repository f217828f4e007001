/*
 * Maps one row of the dmtemplate table onto a CRMMailMergeTemplate entity whose mapped properties
 * carry column, display-name and required-field attributes. The three-argument constructor
 * attaches the entity to a CompanyDatabase and can then fill defaults and a new RecordId; the
 * parameterless one does neither. Each mapped property has an underscore-named twin that is not
 * mapped and is marked obsolete as an error, so code that uses it does not compile.
 * RecordStatusType translates the short state column to and from RecordStatusTypes, and CopyRecord
 * starts a field-selective copy carried out by the nested request class.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmtemplate")]
    public partial class CRMMailMergeTemplate : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, overriding CoreModelClass; it returns the same text as
        /// the static GetDatabaseTableName and the Table attribute, so all three must change
        /// together.
        /// </summary>
        public override string GetTableName() {return "dmtemplate"; }
        public static string GetDatabaseTableName() { return "dmtemplate"; }
        public CRMMailMergeTemplate() {}

        /// <summary>
        /// The context is stored before either optional step, so SetDefaultValues and
        /// SetNewRecordId both run with ParentContext already set; defaults are applied before the
        /// id.
        /// </summary>
        public CRMMailMergeTemplate(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues) { this.SetDefaultValues(); }
            if (setRecordNewId) { this.SetNewRecordId(); }
        }
        public void SetDefaultValues()
        {
            // Text columns start as empty strings rather than null. Each date gets its own Now()
            // call from the base class. State 1 reads back through RecordStatusType as Active.
            MailMergeTemplateCode = "";            MailMergeTemplateDescription = "";            FileLocation = "";            MailmergeType = "";            ActivityTypeCode = "";            RecordCreationDate = Now();            RecordLastModifiedDate = Now();            RecordStatus = 1;        }
        public void SetNewRecordId()
        {
            // Kept apart from SetDefaultValues so a caller can assign an id without resetting
            // field values, or the reverse; the value comes from the base class NewId helper.
            RecordId = NewId();        }
        /// <summary>
        /// ===================================
        ///  Copy Methods follows
        /// ===================================
        /// </summary>
        public CRMMailMergeTemplateCopyRecordRequest CopyRecord()
        {
            // Nothing is copied here; the request only holds this entity as its source until Into
            // or AsCRMMailMergeTemplate runs.
            var request = new CRMMailMergeTemplateCopyRecordRequest(this);
            return request;
        }
        /// <summary>
        /// Required through OperaRequired as text; SetDefaultValues gives it an empty string, not
        /// null.
        /// </summary>
        [Column("code")]
        [Display(Name = "Template Code")]
        [OperaRequired(ErrorMessage = "Template Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string MailMergeTemplateCode { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'MailMergeTemplateCode' instead.", true)]
        public virtual string _code { get; set; }
        /// <summary>
        /// Also required as text, with its own error message; the copy request copies it unless it
        /// is filtered out.
        /// </summary>
        [Column("descript")]
        [Display(Name = "Template Description")]
        [OperaRequired(ErrorMessage = "Template Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string MailMergeTemplateDescription { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'MailMergeTemplateDescription' instead.", true)]
        public virtual string _descript { get; set; }
        /// <summary>
        /// Optional, unlike code and description: there is no OperaRequired attribute, though
        /// SetDefaultValues still sets an empty string.
        /// </summary>
        [Column("fileloc")]
        [Display(Name = "File Location")]
        public virtual string FileLocation { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'FileLocation' instead.", true)]
        public virtual string _fileloc { get; set; }
        /// <summary>
        /// Stored in the mergetype column; the matching Fields member uses the same MailmergeType
        /// spelling.
        /// </summary>
        [Column("mergetype")]
        [Display(Name = "Mailmerge Type")]
        public virtual string MailmergeType { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'MailmergeType' instead.", true)]
        public virtual string _mergetype { get; set; }
        /// <summary>
        /// Optional text with no required check; it is the first value Into copies.
        /// </summary>
        [Column("activtype")]
        [Display(Name = "Activity Type Code")]
        public virtual string ActivityTypeCode { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'ActivityTypeCode' instead.", true)]
        public virtual string _activtype { get; set; }
        /// <summary>
        /// Set by SetDefaultValues but never copied by the copy request, so a copy keeps whatever
        /// creation date its own construction gave it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Like the creation date, it is filled by SetDefaultValues and skipped by the copy
        /// request.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Raw status code behind RecordStatusType: 1, 2 and 3 have named meanings there, and any
        /// other value reads as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <remarks>
        /// Legacy API COM Interface property (DEPRECATED)
        /// </remarks>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        /// <summary>
        /// Navigation collection with no Column attribute; neither constructor fills it and the
        /// copy request does not copy it.
        /// </summary>
        [Display(Name = "Collection of Notes")]
        public virtual ICollection<CRMNote> CRMNotes { get; set; }
        /// <summary>
        /// Computed mapped state column to RecordStatusTypes
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: RecordStatus 3 gives Transaction, while 0, as on an entity built with
                // the parameterless constructor and never given defaults, gives UnknownType.
                var active = (short)1;            var deleted = (short)2;            var blocked = (short)3;            if (this.RecordStatus == active) return RecordStatusTypes.Active;            else if (this.RecordStatus == deleted) return RecordStatusTypes.Deleted;            else if (this.RecordStatus == blocked) return RecordStatusTypes.Transaction;            else return RecordStatusTypes.UnknownType;        }
            set
            {
                // Only Active and Deleted change RecordStatus; assigning Transaction or
                // UnknownType leaves the stored code as it was, so reading back returns whatever
                // the old code maps to.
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
    }
}
