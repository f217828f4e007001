/*
 * Maps rows of the dmlaptopcf table onto an entity whose mapped properties each carry a Column
 * attribute naming the stored column, paired with a NotMapped twin under the raw column name that
 * fails compilation if used. An instance is either built bare or tied to a CompanyDatabase
 * context, and can optionally be filled with defaults and given a fresh record id. Copying goes
 * through a nested request object: CopyRecord wraps the source, WithFields or ExceptFields narrow
 * which Fields members apply, and Into or AsCRMRemoteLaptopOption writes the chosen values into a
 * target. RecordStatus stores the state as a small integer, which RecordStatusType translates to
 * and from an enum.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	#region Class Model

	// TABLE: dmlaptopcf
	// ------------------------------------------------------------------------------------

    [Table("dmlaptopcf")]
    public class CRMRemoteLaptopOption : CoreModelClass
    {
        /// <summary>
        /// The instance override and the static accessor return the same name as the Table
        /// attribute, so code with or without an instance resolves the same table; changing one of
        /// the three without the others splits them.
        /// </summary>
        public override String GetTableName() { return "dmlaptopcf"; }
        public static String GetDatabaseTableName() { return "dmlaptopcf"; }

        /// <summary>
        /// Leaves every property at its CLR default (null strings, false flags, DateTime.MinValue
        /// dates, RecordStatus 0) and sets no context; AsCRMRemoteLaptopOption falls back to this
        /// when the source has no ParentContext.
        /// </summary>
        public CRMRemoteLaptopOption() { }

        /// <summary>
        /// The context is assigned before the optional steps. With both flags false, the instance
        /// differs from the parameterless one only by carrying the context.
        /// </summary>
        public CRMRemoteLaptopOption(CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// String columns become empty rather than null, both dates take the base class's Now(),
        /// and RecordStatus becomes 1, which RecordStatusType reads as Active. This fills the three
        /// OperaRequired properties. The Boolean flags and LastestContactUpdate are not touched, so
        /// they stay false and null.
        /// </summary>
        public void SetDefaultValues()
        {
            PathToServerCompanyData = "";
            PathToServerSystem = "";
            UniqueSessionId = "";
            PathToServerOperaIiData = "";
            PathToServerOperaIiSystem = "";
            PathToServerVfp = "";
            ChecksumValue = "";
            CompanySelectionCriteria = "";
            ContactSelectionCriteria = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// The id comes from the base class's NewId(); calling this again replaces any id already
        /// set.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

    	#region Copy Methods

    	/// <summary>
    	/// Only binds the request to this instance; no value moves until Into or
    	/// AsCRMRemoteLaptopOption is called on the result.
    	/// </summary>
    	public CRMRemoteLaptopOptionCopyRecordRequest CopyRecord()
	    {
	    	return new CRMRemoteLaptopOptionCopyRecordRequest(this);
	    }

	    /// <summary>
	    /// Holds the source entity plus include and exclude lists. A field is copied when it is not
	    /// excluded and either the include list is empty or names it, so exclusion wins over
	    /// inclusion.
	    /// </summary>
	    public class CRMRemoteLaptopOptionCopyRecordRequest
	    {
	    	#region Constructors 

	        public CRMRemoteLaptopOptionCopyRecordRequest(CRMRemoteLaptopOption entity)
	        {
	            ParentEntity = entity;
	        }

	        #endregion

	    	#region Copy Request Properties 

	        private CRMRemoteLaptopOption ParentEntity { get; set; }

	        private CRMRemoteLaptopOption TemplateSalesAccount { get; set; }

	        /// <summary>
	        /// Both lists start empty, which means every member of Fields is copied unless a filter
	        /// is applied.
	        /// </summary>
	        private List<Fields> IncludedFields { get; set; } = new List<Fields>();
	        private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

	        #endregion

	    	#region Copy Request Methods 

	        /// <summary>
	        /// Replaces rather than extends the include list, so a second call discards the first.
	        /// The required first argument guarantees at least one entry afterwards, which turns
	        /// off the copy-everything default. For example, WithFields(Fields.ChecksumValue,
	        /// Fields.RecordStatus) leaves [RecordStatus, ChecksumValue]; order does not matter
	        /// because Into only uses Contains.
	        /// </summary>
	        public CRMRemoteLaptopOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
	        {
	            IncludedFields = fields.ToList();
	            IncludedFields.Add(field);
	            return this;
	        }

	        /// <summary>
	        /// Also replaces the previous exclude list. Duplicate entries are harmless, since only
	        /// membership is checked.
	        /// </summary>
	        public CRMRemoteLaptopOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
	        {
	            ExcludedFields = fields.ToList();
	            ExcludedFields.Add(field);
	            return this;
	        }

	        /// <summary>
	        /// Applies the filter rule once per Fields member. For example,
	        /// ExceptFields(Fields.UniqueSessionId) with no include list copies the other 16
	        /// members. WithFields(Fields.ChecksumValue) combined with
	        /// ExceptFields(Fields.ChecksumValue) copies nothing. RecordId, the creation and
	        /// modification dates, and the context have no Fields member, so the target always
	        /// keeps its own.
	        /// </summary>
	        public void Into(CRMRemoteLaptopOption template)
	        {
	            if(!ExcludedFields.Contains(Fields.ChangesFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangesFlag))) template.ChangesFlag = ParentEntity.ChangesFlag;
	            if(!ExcludedFields.Contains(Fields.CheckAttachmentDateTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CheckAttachmentDateTime))) template.CheckAttachmentDateTime = ParentEntity.CheckAttachmentDateTime;
	            if(!ExcludedFields.Contains(Fields.ChecksumValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChecksumValue))) template.ChecksumValue = ParentEntity.ChecksumValue;
	            if(!ExcludedFields.Contains(Fields.CompanySelectionCriteria) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanySelectionCriteria))) template.CompanySelectionCriteria = ParentEntity.CompanySelectionCriteria;
	            if(!ExcludedFields.Contains(Fields.ContactSelectionCriteria) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactSelectionCriteria))) template.ContactSelectionCriteria = ParentEntity.ContactSelectionCriteria;
	            if(!ExcludedFields.Contains(Fields.DownloadAllContacts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadAllContacts))) template.DownloadAllContacts = ParentEntity.DownloadAllContacts;
	            if(!ExcludedFields.Contains(Fields.DownloadAttachments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadAttachments))) template.DownloadAttachments = ParentEntity.DownloadAttachments;
	            if(!ExcludedFields.Contains(Fields.DownloadedFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadedFlag))) template.DownloadedFlag = ParentEntity.DownloadedFlag;
	            if(!ExcludedFields.Contains(Fields.DownloadTaskList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadTaskList))) template.DownloadTaskList = ParentEntity.DownloadTaskList;
	            if(!ExcludedFields.Contains(Fields.LastestContactUpdate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastestContactUpdate))) template.LastestContactUpdate = ParentEntity.LastestContactUpdate;
	            if(!ExcludedFields.Contains(Fields.PathToServerCompanyData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToServerCompanyData))) template.PathToServerCompanyData = ParentEntity.PathToServerCompanyData;
	            if(!ExcludedFields.Contains(Fields.PathToServerOperaIiData) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToServerOperaIiData))) template.PathToServerOperaIiData = ParentEntity.PathToServerOperaIiData;
	            if(!ExcludedFields.Contains(Fields.PathToServerOperaIiSystem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToServerOperaIiSystem))) template.PathToServerOperaIiSystem = ParentEntity.PathToServerOperaIiSystem;
	            if(!ExcludedFields.Contains(Fields.PathToServerSystem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToServerSystem))) template.PathToServerSystem = ParentEntity.PathToServerSystem;
	            if(!ExcludedFields.Contains(Fields.PathToServerVfp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PathToServerVfp))) template.PathToServerVfp = ParentEntity.PathToServerVfp;
	            if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
	            if(!ExcludedFields.Contains(Fields.UniqueSessionId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UniqueSessionId))) template.UniqueSessionId = ParentEntity.UniqueSessionId;
	        }

	        /// <summary>
	        /// The target comes from the context's GetNewCRMRemoteLaptopOption factory when the
	        /// source has a context. The cast throws InvalidCastException if ParentContext is some
	        /// other type. Without a context, the target is a bare instance with CLR defaults and
	        /// no id. Into then overwrites only the selected fields.
	        /// </summary>
	        public CRMRemoteLaptopOption AsCRMRemoteLaptopOption()
	        {
				CRMRemoteLaptopOption template;

				if(ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteLaptopOption(false, true);
                else
                    template = new CRMRemoteLaptopOption();

	            Into(template);

	            return template;
	        }

	        #endregion
	    }

        /// <summary>
        /// Each member names one property that Into can copy. Making another property copyable
        /// needs both a member here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            ChangesFlag,
            CheckAttachmentDateTime,
            ChecksumValue,
            CompanySelectionCriteria,
            ContactSelectionCriteria,
            DownloadAllContacts,
            DownloadAttachments,
            DownloadedFlag,
            DownloadTaskList,
            LastestContactUpdate,
            PathToServerCompanyData,
            PathToServerOperaIiData,
            PathToServerOperaIiSystem,
            PathToServerSystem,
            PathToServerVfp,
            RecordStatus,
            UniqueSessionId
        }

    	#endregion

	    /// <summary>
	    /// Each mapped property is followed by an underscore twin named after its column. The twin
	    /// is NotMapped and marked Obsolete with error set to true, so any code using the raw
	    /// column name fails to compile and must use the descriptive property.
	    /// </summary>
	    [Column("compdata"), Display(Name = "Path To Server Company Data")]
	    public virtual String PathToServerCompanyData { get; set; }
	    [NotMapped, Obsolete("Use property 'PathToServerCompanyData' instead.", true)]
	    public virtual String _compdata { get; set; }
	    [Column("system"), Display(Name = "Path To Server System")]
	    public virtual String PathToServerSystem { get; set; }
	    [NotMapped, Obsolete("Use property 'PathToServerSystem' instead.", true)]
	    public virtual String _system { get; set; }
	    [Column("downloaded"), Display(Name = "Downloaded Flag")]
	    public virtual Boolean DownloadedFlag { get; set; }
	    [NotMapped, Obsolete("Use property 'DownloadedFlag' instead.", true)]
	    public virtual Boolean _downloaded { get; set; }
	    [Column("changes"), Display(Name = "Changes Flag")]
	    public virtual Boolean ChangesFlag { get; set; }
	    [NotMapped, Obsolete("Use property 'ChangesFlag' instead.", true)]
	    public virtual Boolean _changes { get; set; }
	    [Column("sessionid"), Display(Name = "Unique Session Id")]
	    public virtual String UniqueSessionId { get; set; }
	    [NotMapped, Obsolete("Use property 'UniqueSessionId' instead.", true)]
	    public virtual String _sessionid { get; set; }
	    [Column("operadata"), Display(Name = "Path To Server Opera II Data")]
	    public virtual String PathToServerOperaIiData { get; set; }
	    [NotMapped, Obsolete("Use property 'PathToServerOperaIiData' instead.", true)]
	    public virtual String _operadata { get; set; }
	    [Column("operasys"), Display(Name = "Path To Server Opera II System")]
	    public virtual String PathToServerOperaIiSystem { get; set; }
	    [NotMapped, Obsolete("Use property 'PathToServerOperaIiSystem' instead.", true)]
	    public virtual String _operasys { get; set; }
	    [Column("dltasklist"), Display(Name = "Download Task List")]
	    public virtual Boolean DownloadTaskList { get; set; }
	    [NotMapped, Obsolete("Use property 'DownloadTaskList' instead.", true)]
	    public virtual Boolean _dltasklist { get; set; }
	    [Column("dlattach"), Display(Name = "Download Attachments")]
	    public virtual Boolean DownloadAttachments { get; set; }
	    [NotMapped, Obsolete("Use property 'DownloadAttachments' instead.", true)]
	    public virtual Boolean _dlattach { get; set; }
	    [Column("servervfp"), Display(Name = "Path To Server VFP")]
	    public virtual String PathToServerVfp { get; set; }
	    [NotMapped, Obsolete("Use property 'PathToServerVfp' instead.", true)]
	    public virtual String _servervfp { get; set; }
	    [Column("checksum"), Display(Name = "Checksum Value")]
	    public virtual String ChecksumValue { get; set; }
	    [NotMapped, Obsolete("Use property 'ChecksumValue' instead.", true)]
	    public virtual String _checksum { get; set; }
	    [Column("dlallcont"), Display(Name = "Download All Contacts")]
	    public virtual Boolean DownloadAllContacts { get; set; }
	    [NotMapped, Obsolete("Use property 'DownloadAllContacts' instead.", true)]
	    public virtual Boolean _dlallcont { get; set; }
	    /// <summary>
	    /// This is the only nullable date; it stays null until set, because SetDefaultValues does
	    /// not assign it.
	    /// </summary>
	    [Column("lastupdate"), Display(Name = "Lastest Contact Update")]
	    public virtual DateTime? LastestContactUpdate { get; set; }
	    [NotMapped, Obsolete("Use property 'LastestContactUpdate' instead.", true)]
	    public virtual DateTime? _lastupdate { get; set; }
	    [Column("compcrit"), Display(Name = "Company Selection Criteria")]
	    public virtual String CompanySelectionCriteria { get; set; }
	    [NotMapped, Obsolete("Use property 'CompanySelectionCriteria' instead.", true)]
	    public virtual String _compcrit { get; set; }
	    [Column("contcrit"), Display(Name = "Contact Selection Criteria")]
	    public virtual String ContactSelectionCriteria { get; set; }
	    [NotMapped, Obsolete("Use property 'ContactSelectionCriteria' instead.", true)]
	    public virtual String _contcrit { get; set; }
	    [Column("attachdt"), Display(Name = "Check Attachment Date Time")]
	    public virtual Boolean CheckAttachmentDateTime { get; set; }
	    [NotMapped, Obsolete("Use property 'CheckAttachmentDateTime' instead.", true)]
	    public virtual Boolean _attachdt { get; set; }
	    /// <summary>
	    /// This date and the next one, together with RecordStatus, are marked OperaRequired. An
	    /// instance from the parameterless constructor has DateTime.MinValue here and RecordStatus
	    /// 0 until they are assigned.
	    /// </summary>
	    [Column("datecreated"), Display(Name = "Date created")]
	    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	    public virtual DateTime RecordCreationDate { get; set; }
	    [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
	    public virtual DateTime _datecreated { get; set; }
	    [Column("datemodified"), Display(Name = "Date modified")]
	    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	    public virtual DateTime RecordLastModifiedDate { get; set; }
	    [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
	    public virtual DateTime _datemodified { get; set; }
	    [Column("state"), Display(Name = "State")]
	    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
	    public virtual Int16 RecordStatus { get; set; }
	    [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
	    public virtual Int16 _state { get; set; }

	    [NotMapped]
	    [Computed]
	    public RecordStatusTypes RecordStatusType
	    {
	        get
	        {
	            // The codes are local literals so the getter stays a single expression. 1 reads as
	            // Active, 2 as Deleted, 3 as Transaction, and any other value, such as 0 on a bare
	            // instance, reads as UnknownType.
	            short _active = 1;
	            short _deleted = 2;
	            short _transaction = 3;

	            return (RecordStatus == _active) ? RecordStatusTypes.Active : (RecordStatus == _deleted) ? RecordStatusTypes.Deleted : (RecordStatus == _transaction) ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
	        }
	        // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
	        // UnknownType leaves RecordStatus unchanged, so reading the property straight after
	        // such an assignment returns the previous state.
	        set
	        {
	            switch(value)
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
    }
	
	#endregion
}
