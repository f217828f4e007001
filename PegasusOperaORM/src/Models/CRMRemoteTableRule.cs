/*
 * Maps one row of the dmrlaptop table to an entity whose string, decimal, boolean, date and status
 * columns are exposed under readable property names. Each property is shadowed by an obsolete,
 * unmapped alias named after its column. New rows are built through the context-taking
 * constructor, which can fill empty defaults and a fresh record id. CopyRecord starts a fluent
 * request: WithFields and ExceptFields pick which members of the Fields enum move, and Into or
 * AsCRMRemoteTableRule writes them onto another entity. Creation date, modification date and
 * record id are never copied, because Fields has no member for them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("dmrlaptop")]
    public class CRMRemoteTableRule : CoreModelClass
    {
        #region Database Constraint Methods

        /// <summary>
        /// Returns the same literal as the Table attribute and GetDatabaseTableName, so all three
        /// must change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "dmrlaptop";
        }

        /// <summary>
        /// Static twin of GetTableName, so callers can get the table name without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dmrlaptop";
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets nothing itself: no ParentContext, no defaults and no record id.
        /// AsCRMRemoteTableRule falls back to this constructor when the source has no
        /// CompanyDatabase context.
        /// </summary>
        public CRMRemoteTableRule() : base()
        {
        }

        /// <summary>
        /// Either flag may be false, and with both false only ParentContext is set.
        /// SetDefaultValues does not touch RecordId, so the two optional steps do not depend on
        /// each other's order.
        /// </summary>
        public CRMRemoteTableRule(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty string rather than null and stamps both dates with
        /// the same helper. UpdateOrder and the three booleans are not assigned here. An
        /// UpdateOrder of 0 lies inside its allowed range of -9 to 99.
        /// </summary>
        public void SetDefaultValues()
        {
            this.TableName = "";
            this.DownloadMode = "";
            this.JoinExpression = "";
            this.PrimaryKeyName = "";
            this.ForeignKeyList = "";
            this.DocumentPathField = "";
            this.ProductId = "";
            this.DocumentPathFields = "";
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // Status 1 reads back through RecordStatusType as Active.
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with a fresh value from NewId.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #endregion

        #region Table Maintenance Methods

        /// <summary>
        /// Returns a request bound to this entity as the source. Nothing is copied until Into or
        /// AsCRMRemoteTableRule is called, so values are read from this entity at that later
        /// moment.
        /// </summary>
        public CRMRemoteTableRuleCopyRecordRequest CopyRecord()
        {
            return new CRMRemoteTableRuleCopyRecordRequest(this);
        }

        #endregion

        #region Properties

        [Column("tablename")]
        [Display(Name = "Table Name")]
        public virtual string TableName { get; set; }

        /// <summary>
        /// Obsolete with error set to true, so any use of this alias fails to compile, and
        /// NotMapped keeps it out of the table mapping. Every other underscore property here
        /// follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TableName' instead.", true)]
        public virtual string _tablename { get; set; }

        [Column("mode")]
        [Display(Name = "Download Mode")]
        public virtual string DownloadMode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DownloadMode' instead.", true)]
        public virtual string _mode { get; set; }

        [Column("joinexpr")]
        [Display(Name = "Join Expression")]
        public virtual string JoinExpression { get; set; }

        [NotMapped]
        [Obsolete("Use property 'JoinExpression' instead.", true)]
        public virtual string _joinexpr { get; set; }

        [Column("primarykey")]
        [Display(Name = "Primary Key Name")]
        public virtual string PrimaryKeyName { get; set; }

        [NotMapped]
        [Obsolete("Use property 'PrimaryKeyName' instead.", true)]
        public virtual string _primarykey { get; set; }

        [Column("updateord")]
        [Display(Name = "Update Order")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal UpdateOrder { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UpdateOrder' instead.", true)]
        public virtual decimal _updateord { get; set; }

        [Column("fkeys")]
        [Display(Name = "Foreign Key List")]
        public virtual string ForeignKeyList { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ForeignKeyList' instead.", true)]
        public virtual string _fkeys { get; set; }

        [Column("docpathfld")]
        [Display(Name = "Document Path Field")]
        public virtual string DocumentPathField { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocumentPathField' instead.", true)]
        public virtual string _docpathfld { get; set; }

        [Column("productid")]
        [Display(Name = "Product Id")]
        public virtual string ProductId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ProductId' instead.", true)]
        public virtual string _productid { get; set; }

        [Column("isopera")]
        [Display(Name = "Opera Table")]
        public virtual bool OperaTable { get; set; }

        [NotMapped]
        [Obsolete("Use property 'OperaTable' instead.", true)]
        public virtual bool _isopera { get; set; }

        [Column("criteria")]
        [Display(Name = "Apply Download Criteria")]
        public virtual bool ApplyDownloadCriteria { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ApplyDownloadCriteria' instead.", true)]
        public virtual bool _criteria { get; set; }

        [Column("isdocument")]
        [Display(Name = "Transfer Documents?")]
        public virtual bool TransferDocuments { get; set; }

        [NotMapped]
        [Obsolete("Use property 'TransferDocuments' instead.", true)]
        public virtual bool _isdocument { get; set; }

        [Column("docpath")]
        [Display(Name = "Document Path Fields")]
        public virtual string DocumentPathFields { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DocumentPathFields' instead.", true)]
        public virtual string _docpath { get; set; }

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

        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Unmapped view of RecordStatus: 1, 2 and 3 read as Active, Deleted and Transaction, and
        /// any other value, such as 0 or 4, reads as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                switch (RecordStatus)
                {
                    case 1:
                        return RecordStatusTypes.Active;
                    case 2:
                        return RecordStatusTypes.Deleted;
                    case 3:
                        return RecordStatusTypes.Transaction;
                    default:
                        return RecordStatusTypes.UnknownType;
                }
            }
            // Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
            // leaves the stored value as it was, so setting Transaction on a record with status 1
            // still reads back as Active.
            set
            {
                if (value == RecordStatusTypes.Active)
                    RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    RecordStatus = 2;
            }
        }

        #endregion

        #region Copy Record

        /// <summary>
        /// Names the members a copy request can move. Into has one check per member, so a new
        /// member needs a matching check there before it is copied.
        /// </summary>
        public enum Fields
		{
			ApplyDownloadCriteria,
			DocumentPathField,
			DocumentPathFields,
			DownloadMode,
			ForeignKeyList,
			JoinExpression,
			OperaTable,
			PrimaryKeyName,
			ProductId,
			RecordStatus,
			TableName,
			TransferDocuments,
			UpdateOrder
		}

		public class CRMRemoteTableRuleCopyRecordRequest
		{
			private  CRMRemoteTableRule ParentEntity { get; set; }

			private CRMRemoteTableRule TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty IncludedFields means every field is included, and ExcludedFields always
			/// wins over it.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public CRMRemoteTableRuleCopyRecordRequest( CRMRemoteTableRule entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Replaces rather than extends the included list, so only the last WithFields call
			/// counts. The required first argument keeps the list non-empty; for example,
			/// WithFields(TableName, ProductId) leaves [ProductId, TableName].
			/// </summary>
			public CRMRemoteTableRuleCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Uses the same replace behaviour as WithFields, but for the excluded list.
			/// </summary>
			public CRMRemoteTableRuleCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Each block copies one field only if it is not excluded and either no inclusion list
			/// was given or the field is on it. For example, WithFields(TableName,
			/// DownloadMode).ExceptFields(DownloadMode) copies TableName alone, while
			/// ExceptFields(ProductId) on its own copies the other twelve fields. Skipped fields
			/// keep the template's existing values.
			/// </summary>
			public void Into(CRMRemoteTableRule template)
			{
				if (!ExcludedFields.Contains(Fields.ApplyDownloadCriteria)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApplyDownloadCriteria)))
					template.ApplyDownloadCriteria = ParentEntity.ApplyDownloadCriteria;

				if (!ExcludedFields.Contains(Fields.DocumentPathField)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentPathField)))
					template.DocumentPathField = ParentEntity.DocumentPathField;

				if (!ExcludedFields.Contains(Fields.DocumentPathFields)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentPathFields)))
					template.DocumentPathFields = ParentEntity.DocumentPathFields;

				if (!ExcludedFields.Contains(Fields.DownloadMode)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DownloadMode)))
					template.DownloadMode = ParentEntity.DownloadMode;

				if (!ExcludedFields.Contains(Fields.ForeignKeyList)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignKeyList)))
					template.ForeignKeyList = ParentEntity.ForeignKeyList;

				if (!ExcludedFields.Contains(Fields.JoinExpression)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JoinExpression)))
					template.JoinExpression = ParentEntity.JoinExpression;

				if (!ExcludedFields.Contains(Fields.OperaTable)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OperaTable)))
					template.OperaTable = ParentEntity.OperaTable;

				if (!ExcludedFields.Contains(Fields.PrimaryKeyName)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrimaryKeyName)))
					template.PrimaryKeyName = ParentEntity.PrimaryKeyName;

				if (!ExcludedFields.Contains(Fields.ProductId)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProductId)))
					template.ProductId = ParentEntity.ProductId;

				// RecordStatus is copied along with the data unless excluded, so a copy of a
				// Deleted rule (status 2) is also marked Deleted.
				if (!ExcludedFields.Contains(Fields.RecordStatus)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.TableName)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
					template.TableName = ParentEntity.TableName;

				if (!ExcludedFields.Contains(Fields.TransferDocuments)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransferDocuments)))
					template.TransferDocuments = ParentEntity.TransferDocuments;

				if (!ExcludedFields.Contains(Fields.UpdateOrder)
							&& (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpdateOrder)))
					template.UpdateOrder = ParentEntity.UpdateOrder;

			}

			/// <summary>
			/// With a CompanyDatabase context, the target comes from that context's
			/// GetNewCRMRemoteTableRule with arguments false and true. Otherwise, including when
			/// ParentContext is null, a bare instance from the parameterless constructor is used,
			/// on which this class sets no context, defaults or id. In either case the dates are
			/// not copied.
			/// </summary>
			public  CRMRemoteTableRule AsCRMRemoteTableRule()
			{
				var template = ParentEntity.ParentContext is CompanyDatabase
							   ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMRemoteTableRule(false, true)
					: new CRMRemoteTableRule();

				// Into runs after the target is created, so copied values overwrite anything the
				// factory set for those fields.
				Into(template);

				return template;
			}

		}

		#endregion
	}
}
