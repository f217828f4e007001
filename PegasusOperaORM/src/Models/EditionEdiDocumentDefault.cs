/*
 * Maps rows of the ldocs table to an entity that holds per-account EDI document settings: message
 * and report names, import, export and action file locations and masks, sales order field
 * positions and flags, and audit stamps. An entity is built either bare or through the constructor
 * that takes a context, which stores the context and can then fill defaults and a new record id.
 * CopyRecord returns a request object that keeps a reference to the source entity. WithFields and
 * ExceptFields narrow which Fields members are copied, and Into or AsEditionEdiDocumentDefault
 * then copies the values field by field. Each column-mapped property has a NotMapped twin, named
 * after its raw column, that is obsolete as an error.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The literal here and the strings returned by GetTableName and GetDatabaseTableName must stay
    /// identical, because they are three separate copies of the same table name.
    /// </summary>
    [Table("ldocs")]
    public class EditionEdiDocumentDefault: CoreModelClass
	{
        /// <summary>
        /// Returns the table name that this Entity maps to in the database
        /// </summary>
        public override string GetTableName()
		{
			// Instance override of the base class hook, for code that holds an entity as a
			// CoreModelClass and needs its table.
			return "ldocs";
		}
		
		/// <summary>
        /// Returns the database table name that this Entity maps to
        /// </summary>
		public static string GetDatabaseTableName()
		{
			// Static twin of GetTableName, so callers can learn the table name without creating an
			// entity.
			return "ldocs";
		}

        /// <summary>
        /// Constructor for EditionEdiDocumentDefault.
        /// </summary>
        public EditionEdiDocumentDefault()
		{

		}

        /// <summary>
        /// Constructor for EditionEdiDocumentDefault.
        /// </summary>
        /// <param name="parentContext">Parent Database Context</param>
        public EditionEdiDocumentDefault(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before defaults or the id are set, so any later call sees it.
            // AsEditionEdiDocumentDefault checks this property to decide how to build a copy.
            ParentContext = parentContext;
            // When this is false, string properties stay null and RecordCreationDate,
            // RecordLastModifiedDate and RecordStatus keep their type defaults.
            if (setDefaultValues)
                SetDefaultValues();
            // Defaults and the id are independent flags, so a caller can ask for an id without
            // defaults, or the reverse.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Set default values for EditionEdiDocumentDefault.
        /// </summary>
        public void SetDefaultValues()
        {
			// Every string column is set to empty rather than left null. Decimal, bool and
			// nullable date properties are not touched here, so calling this on a loaded entity
			// leaves those values as they were.
			EdiFeature = "";
			AccountNumber = "";
			DocumentDescription = "";
			EdiMessageName = "";
			EdiReportDesign = "";
			ImportLocation = "";
			ImportFilemask = "";
			ExportLocation = "";
			ExportFilemask = "";
			SoDefaultWarehouseReference = "";
			SoDateType = "";
			InvoicingMessType = "";
			// Creation and amendment times are strings, so their default is empty text rather than
			// a time. CreationDate and AmendmentDate are not set and keep whatever value they
			// already hold.
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			ImportFileAction = "";
			ActionFileLocation = "";
			ActionFilemask = "";
			AnalysisCode = "";
			// Creation and modification dates each make their own call to Now, so the two values
			// come from two separate reads.
			RecordCreationDate = this.Now();
            RecordLastModifiedDate = this.Now();
            // A status of 1 is what RecordStatusType reads back as Active.
            RecordStatus = 1;

        }

        /// <summary>
        /// Sets a new record identifier for EditionEdiDocumentDefault.
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId, so calling this on a loaded record gives it a new
            // identity.
            RecordId = this.NewId();
        }

        /// <summary>
        /// Copy current EditionEdiDocumentDefault record.
        /// </summary>
        public EditionEdiDocumentDefaultCopyRecordRequest CopyRecord()
        {
            // The request holds a reference to this entity rather than a snapshot, so edits made
            // to it before Into runs are carried into the copy.
            return new EditionEdiDocumentDefaultCopyRecordRequest(this);
        }

        #region Request Class
        /// <summary>
        /// Fluent copy builder: narrow the fields with WithFields and/or ExceptFields, then finish
        /// with Into for an existing target or with AsEditionEdiDocumentDefault for a new one.
        /// </summary>
        public class EditionEdiDocumentDefaultCopyRecordRequest
        {
            /// <summary>
            /// Source of every value that Into copies. It is read at copy time.
            /// </summary>
            EditionEdiDocumentDefault ParentEntity { get; set; }
            EditionEdiDocumentDefault TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means no restriction, so every Fields member is eligible.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Exclusions win over inclusions: a field named in both lists is not copied.
            /// </summary>
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The source entity is the only state set here. Both field lists start empty, so Into
            /// with no further calls copies every listed field.
            /// </summary>
            public EditionEdiDocumentDefaultCopyRecordRequest(EditionEdiDocumentDefault entity)
		    {
                ParentEntity = entity;
            }

            /// <summary>
            /// Only include specified fields into the entity update.
            /// </summary>
            public EditionEdiDocumentDefaultCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier include list instead of merging with it, so a second
                // WithFields call discards the first. Passing a null array explicitly makes ToList
                // throw.
                IncludedFields = fields.ToList();
                // The required first argument is appended after the rest, so the list is never
                // empty once this method runs. Duplicates do no harm because Into only tests
                // membership.
                IncludedFields.Add(field);

                // Returns the same request, so calls can be chained.
                return this;
            }

            /// <summary>
            /// Only exclude specified fields from the entity update.
            /// </summary>
            public EditionEdiDocumentDefaultCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Like WithFields, this replaces the previous exclude list rather than adding to
                // it.
                ExcludedFields = fields.ToList();
                // The required first argument ensures at least one field is excluded.
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies one property at a time from ParentEntity onto the target, overwriting
            /// whatever the target held. RecordId, RecordCreationDate, RecordLastModifiedDate and
            /// ParentContext have no Fields member, so the target always keeps its own values for
            /// them.
            /// </summary>
            public void Into(EditionEdiDocumentDefault template)
            {
                // Each clause applies the same rule: copy if the field is not excluded and either
                // no include list exists or the field is in it. For example,
                // WithFields(AccountNumber, EdiFeature) followed by ExceptFields(EdiFeature)
                // copies only AccountNumber.
                if (!ExcludedFields.Contains(Fields.AccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountNumber)))
                    template.AccountNumber = ParentEntity.AccountNumber;
                if (!ExcludedFields.Contains(Fields.ActionFileLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionFileLocation)))
                    template.ActionFileLocation = ParentEntity.ActionFileLocation;
                if (!ExcludedFields.Contains(Fields.ActionFilemask) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActionFilemask)))
                    template.ActionFilemask = ParentEntity.ActionFilemask;
                // Nullable dates are copied as they are, so a null AmendmentDate on the source
                // clears the target's date.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
                    template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
                    template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnalysisCode)))
                    template.AnalysisCode = ParentEntity.AnalysisCode;
                // CreationDate and the creation time and user are copied by default, so a copy
                // shows the source's creation stamp unless these fields are excluded.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
                    template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
                    template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.DocumentDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentDescription)))
                    template.DocumentDescription = ParentEntity.DocumentDescription;
                if (!ExcludedFields.Contains(Fields.DocumentOption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentOption)))
                    template.DocumentOption = ParentEntity.DocumentOption;
                if (!ExcludedFields.Contains(Fields.DocumentOption2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentOption2)))
                    template.DocumentOption2 = ParentEntity.DocumentOption2;
                if (!ExcludedFields.Contains(Fields.EdiFeature) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiFeature)))
                    template.EdiFeature = ParentEntity.EdiFeature;
                // The generation number is copied like any other value, so source and copy hold
                // the same number unless it is excluded.
                if (!ExcludedFields.Contains(Fields.EdiGenerationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiGenerationNumber)))
                    template.EdiGenerationNumber = ParentEntity.EdiGenerationNumber;
                if (!ExcludedFields.Contains(Fields.EdiMessageName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiMessageName)))
                    template.EdiMessageName = ParentEntity.EdiMessageName;
                if (!ExcludedFields.Contains(Fields.EdiReportDesign) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiReportDesign)))
                    template.EdiReportDesign = ParentEntity.EdiReportDesign;
                if (!ExcludedFields.Contains(Fields.ExportFilemask) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExportFilemask)))
                    template.ExportFilemask = ParentEntity.ExportFilemask;
                if (!ExcludedFields.Contains(Fields.ExportLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExportLocation)))
                    template.ExportLocation = ParentEntity.ExportLocation;
                if (!ExcludedFields.Contains(Fields.ImportFileAction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportFileAction)))
                    template.ImportFileAction = ParentEntity.ImportFileAction;
                if (!ExcludedFields.Contains(Fields.ImportFilemask) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportFilemask)))
                    template.ImportFilemask = ParentEntity.ImportFilemask;
                if (!ExcludedFields.Contains(Fields.ImportLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportLocation)))
                    template.ImportLocation = ParentEntity.ImportLocation;
                if (!ExcludedFields.Contains(Fields.InvoicingMessType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoicingMessType)))
                    template.InvoicingMessType = ParentEntity.InvoicingMessType;
                if (!ExcludedFields.Contains(Fields.InvoicingZero) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoicingZero)))
                    template.InvoicingZero = ParentEntity.InvoicingZero;
                // Status is copied too: copying a source whose RecordStatus is 2 gives a copy that
                // RecordStatusType reads as Deleted, unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RevisionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RevisionDate)))
                    template.RevisionDate = ParentEntity.RevisionDate;
                if (!ExcludedFields.Contains(Fields.SoDateType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoDateType)))
                    template.SoDateType = ParentEntity.SoDateType;
                if (!ExcludedFields.Contains(Fields.SoDefaultWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoDefaultWarehouseReference)))
                    template.SoDefaultWarehouseReference = ParentEntity.SoDefaultWarehouseReference;
                if (!ExcludedFields.Contains(Fields.SoLength) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoLength)))
                    template.SoLength = ParentEntity.SoLength;
                if (!ExcludedFields.Contains(Fields.SoPrice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoPrice)))
                    template.SoPrice = ParentEntity.SoPrice;
                // SortingProductOpti is the property mapped to the ld_option3 column.
                if (!ExcludedFields.Contains(Fields.SortingProductOpti) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SortingProductOpti)))
                    template.SortingProductOpti = ParentEntity.SortingProductOpti;
                // This is the last of one clause per Fields member. A new property becomes
                // copyable only when both an enum member and a clause like this are added.
                if (!ExcludedFields.Contains(Fields.SoStartPosition) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SoStartPosition)))
                    template.SoStartPosition = ParentEntity.SoStartPosition;
            }

            /// <summary>
            /// Builds a fresh target and fills it through Into, so the include and exclude rules
            /// apply the same way as for an existing target.
            /// </summary>
            public EditionEdiDocumentDefault AsEditionEdiDocumentDefault()
            {
                EditionEdiDocumentDefault entity;

                // With a context, the new entity comes from the context's factory, called with
                // false and true. Without one, the bare constructor is used, which sets no
                // defaults, no id and no context.
                if (ParentEntity.ParentContext != null)
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiDocumentDefault(false, true);
                else
                    entity = new EditionEdiDocumentDefault();

                // Copied values overwrite whatever the factory set on the new entity, but fields
                // left out by the lists keep the factory's values.
                Into(entity);

                // The entity is only built and filled here, not saved.
                return entity;
            }
        }

        /// <summary>
        /// Names the copyable properties for WithFields and ExceptFields. Member order has no
        /// effect on copying, because Into tests each member by name.
        /// </summary>
        public enum Fields
        {
            AccountNumber,
            ActionFileLocation,
            ActionFilemask,
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AnalysisCode,
            CreationDate,
            CreationTime,
            CreationUser,
            DocumentDescription,
            DocumentOption,
            DocumentOption2,
            EdiFeature,
            EdiGenerationNumber,
            EdiMessageName,
            EdiReportDesign,
            ExportFilemask,
            ExportLocation,
            ImportFileAction,
            ImportFilemask,
            ImportLocation,
            InvoicingMessType,
            InvoicingZero,
            /// <summary>
            /// RecordStatus is the only audit column that can be copied; the record dates and id
            /// are absent from this list.
            /// </summary>
            RecordStatus,
            RevisionDate,
            SoDateType,
            SoDefaultWarehouseReference,
            SoLength,
            SoPrice,
            /// <summary>
            /// Sits between SoPrice and SoStartPosition, matching the order of the clauses in Into.
            /// </summary>
            SortingProductOpti,
            SoStartPosition
        }
        #endregion

        #region Public properties
        /// <summary>
        /// EDI Feature [Required]
        /// </summary>
        [Column("ld_feature")]
        [Display(Name = "EDI Feature")]
		public virtual string EdiFeature { get; set; }
		
		/// <summary>
		/// Twin of the property above, with no column mapping, and marked obsolete with error set
		/// to true, so any code that still uses the raw column name fails to compile and must
		/// switch to EdiFeature.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'EdiFeature' instead.", true)]
		public virtual string _ld_feature {get; set;}
		

		/// <summary>
        /// Account No. [Required]
        /// </summary>
        [Column("ld_account")]
        [Display(Name = "Account No.")]
		public virtual string AccountNumber { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'AccountNumber' instead.", true)]
		public virtual string _ld_account {get; set;}
		

		/// <summary>
        /// Document Description [Required]
        /// </summary>
        [Column("ld_desc")]
        [Display(Name = "Document Description")]
		public virtual string DocumentDescription { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'DocumentDescription' instead.", true)]
		public virtual string _ld_desc {get; set;}
		

		/// <summary>
        /// EDI Message Name [Required]
        /// </summary>
        [Column("ld_message")]
        [Display(Name = "EDI Message Name")]
		public virtual string EdiMessageName { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'EdiMessageName' instead.", true)]
		public virtual string _ld_message {get; set;}
		

		/// <summary>
        /// EDI Report Design [Required]
        /// </summary>
        [Column("ld_repdes")]
        [Display(Name = "EDI Report Design")]
		public virtual string EdiReportDesign { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'EdiReportDesign' instead.", true)]
		public virtual string _ld_repdes {get; set;}
		

		/// <summary>
        /// EDI Generation No. [Required]
        /// </summary>
        [Column("ld_genno")]
        [Display(Name = "EDI Generation No.")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal EdiGenerationNumber { get; set; }
		
		/// <summary>
		/// The raw-name twin keeps the decimal type of EdiGenerationNumber. Only the mapped
		/// property above carries the Range check.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'EdiGenerationNumber' instead.", true)]
		public virtual decimal _ld_genno {get; set;}
		

		/// <summary>
        /// Import Location [Required]
        /// </summary>
        [Column("ld_imploc")]
        [Display(Name = "Import Location")]
		public virtual string ImportLocation { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ImportLocation' instead.", true)]
		public virtual string _ld_imploc {get; set;}
		

		/// <summary>
        /// Import Filemask [Required]
        /// </summary>
        [Column("ld_impfm")]
        [Display(Name = "Import Filemask")]
		public virtual string ImportFilemask { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ImportFilemask' instead.", true)]
		public virtual string _ld_impfm {get; set;}
		

		/// <summary>
        /// Export Location [Required]
        /// </summary>
        [Column("ld_exploc")]
        [Display(Name = "Export Location")]
		public virtual string ExportLocation { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ExportLocation' instead.", true)]
		public virtual string _ld_exploc {get; set;}
		

		/// <summary>
        /// Export Filemask [Required]
        /// </summary>
        [Column("ld_expfm")]
        [Display(Name = "Export Filemask")]
		public virtual string ExportFilemask { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ExportFilemask' instead.", true)]
		public virtual string _ld_expfm {get; set;}
		

		/// <summary>
        /// Revision Date
        /// </summary>
        [Column("ld_rdate")]
        [Display(Name = "Revision Date")]
		public virtual DateTime? RevisionDate { get; set; }
		
		/// <summary>
		/// Nullable like RevisionDate, so a missing revision date can be kept as null.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RevisionDate' instead.", true)]
		public virtual DateTime? _ld_rdate {get; set;}
		

		/// <summary>
        /// SO Start Position [Required]
        /// </summary>
        [Column("ld_soost")]
        [Display(Name = "SO Start Position")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal SoStartPosition { get; set; }
		
		/// <summary>
		/// Only the mapped SoStartPosition carries the range of -9 to 99, and that range is checked
		/// only where data annotation validation runs, not on assignment.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SoStartPosition' instead.", true)]
		public virtual decimal _ld_soost {get; set;}
		

		/// <summary>
        /// SO Length [Required]
        /// </summary>
        [Column("ld_sooln")]
        [Display(Name = "SO Length")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal SoLength { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'SoLength' instead.", true)]
		public virtual decimal _ld_sooln {get; set;}
		

		/// <summary>
        /// SO Default Warehouse [Required]
        /// </summary>
        [Column("ld_sowhar")]
        [Display(Name = "SO Default Warehouse")]
		public virtual string SoDefaultWarehouseReference { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'SoDefaultWarehouseReference' instead.", true)]
		public virtual string _ld_sowhar {get; set;}
		

		/// <summary>
        /// SO Date Type [Required]
        /// </summary>
        [Column("ld_sodate")]
        [Display(Name = "SO Date Type")]
		public virtual string SoDateType { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'SoDateType' instead.", true)]
		public virtual string _ld_sodate {get; set;}
		

		/// <summary>
        /// SO Price [Required]
        /// </summary>
        [Column("ld_soprice")]
        [Display(Name = "SO Price")]
		public virtual bool SoPrice { get; set; }
		
		/// <summary>
		/// The bool twin has no column, so it is never read from or written to ldocs.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SoPrice' instead.", true)]
		public virtual bool _ld_soprice {get; set;}
		

		/// <summary>
        /// Invoicing - Zero [Required]
        /// </summary>
        [Column("ld_inzinc")]
        [Display(Name = "Invoicing - Zero")]
		public virtual bool InvoicingZero { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'InvoicingZero' instead.", true)]
		public virtual bool _ld_inzinc {get; set;}
		

		/// <summary>
        /// Invoicing-Mess. Type [Required]
        /// </summary>
        [Column("ld_inmtype")]
        [Display(Name = "Invoicing-Mess. Type")]
		public virtual string InvoicingMessType { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'InvoicingMessType' instead.", true)]
		public virtual string _ld_inmtype {get; set;}
		

		/// <summary>
        /// Creation Date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }
		
		/// <summary>
		/// Audit columns use an sq_ prefix instead of ld_, and their twins follow the same naming
		/// pattern.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual DateTime? _sq_crdate {get; set;}
		

		/// <summary>
        /// Creation Time [Required]
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual string _sq_crtime {get; set;}
		

		/// <summary>
        /// Creation User [Required]
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual string _sq_cruser {get; set;}
		

		/// <summary>
        /// Amendment Date
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual DateTime? _sq_amdate {get; set;}
		

		/// <summary>
        /// Amendment Time [Required]
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual string _sq_amtime {get; set;}
		

		/// <summary>
        /// Amendment User [Required]
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual string _sq_amuser {get; set;}
		

		/// <summary>
        /// Import File Action [Required]
        /// </summary>
        [Column("ld_action")]
        [Display(Name = "Import File Action")]
		public virtual string ImportFileAction { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ImportFileAction' instead.", true)]
		public virtual string _ld_action {get; set;}
		

		/// <summary>
        /// Action File Location [Required]
        /// </summary>
        [Column("ld_actloc")]
        [Display(Name = "Action File Location")]
		public virtual string ActionFileLocation { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ActionFileLocation' instead.", true)]
		public virtual string _ld_actloc {get; set;}
		

		/// <summary>
        /// Action Filemask [Required]
        /// </summary>
        [Column("ld_actfm")]
        [Display(Name = "Action Filemask")]
		public virtual string ActionFilemask { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'ActionFilemask' instead.", true)]
		public virtual string _ld_actfm {get; set;}
		

		/// <summary>
        /// Document Option [Required]
        /// </summary>
        [Column("ld_option")]
        [Display(Name = "Document Option")]
		[Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal DocumentOption { get; set; }
		
		/// <summary>
		/// DocumentOption is limited to 0 to 9 by its Range attribute, as are DocumentOption2 and
		/// SortingProductOpti below.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DocumentOption' instead.", true)]
		public virtual decimal _ld_option {get; set;}
		

		/// <summary>
        /// Analysis Code [Required]
        /// </summary>
        [Column("ld_analcde")]
        [Display(Name = "Analysis Code")]
		public virtual string AnalysisCode { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'AnalysisCode' instead.", true)]
		public virtual string _ld_analcde {get; set;}
		

		/// <summary>
        /// Document Option 2 [Required]
        /// </summary>
        [Column("ld_option2")]
        [Display(Name = "Document Option 2")]
		[Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal DocumentOption2 { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'DocumentOption2' instead.", true)]
		public virtual decimal _ld_option2 {get; set;}
		

		/// <summary>
        /// Sorting Product Opti [Required]
        /// </summary>
        [Column("ld_option3")]
        [Display(Name = "Sorting Product Opti")]
		[Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal SortingProductOpti { get; set; }
		
		/// <summary>
		/// The twin keeps the raw column name ld_option3, which differs from the SortingProductOpti
		/// property name.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SortingProductOpti' instead.", true)]
		public virtual decimal _ld_option3 {get; set;}
		

		/// <summary>
        /// Date created [Required]
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		
		/// <summary>
		/// Unlike the nullable audit dates, RecordCreationDate is a non-nullable DateTime marked
		/// OperaRequired, so it starts at DateTime.MinValue unless SetDefaultValues or the caller
		/// sets it.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated {get; set;}
		

		/// <summary>
        /// Date modified [Required]
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified {get; set;}
		

		/// <summary>
        /// State [Required]
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		
		/// <summary>
		/// RecordStatus holds the raw code, and RecordStatusType below translates it to and from
		/// the enum.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state {get; set;}
		

        /// <summary>
        /// State Type [Required]
        /// </summary>
        [NotMapped] 
        [Computed]
		public RecordStatusTypes RecordStatusType 
        { 
            // Computed from RecordStatus on every read, with no stored copy that could drift out
            // of step.
            get
            {
                // Only these three codes have names. Any other stored value, including 0 on a bare
                // entity, reads as UnknownType.
                const short stActive = 1;
                const short stDeleted = 2;
                const short stTransaction = 3;

                // Example: a record loaded with status 3 reads as Transaction, while a bare entity
                // that never ran SetDefaultValues has 0 and reads as UnknownType.
                if (this.RecordStatus == stActive) return RecordStatusTypes.Active;
                else if (this.RecordStatus == stDeleted) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == stTransaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }

            // Writes only the codes for Active and Deleted.
            set
            {
                // Values with no case here, Transaction and UnknownType, match nothing and leave
                // RecordStatus unchanged, so setting Transaction on an active record still reads
                // back as Active.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Matches the stActive code in the getter, so setting Active and reading
                        // it back gives Active.
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // Matches the stDeleted code in the getter. Deleting this way only changes
                        // the status value and does not remove the row.
                        this.RecordStatus = 2;
                        break;
                }
            }
        }
    
		#endregion
	}
}
