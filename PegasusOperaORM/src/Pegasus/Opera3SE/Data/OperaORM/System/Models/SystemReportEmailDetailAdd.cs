/*
 * Maps rows of the "adderpt" table to an entity through Entity Framework data annotations, giving
 * each column a readable property and a hidden obsolete alias. A record is built either bare or
 * through the constructor that takes a SystemDatabase context, which can fill defaults and then
 * assign a new id. CopyRecord starts a fluent request: WithFields and ExceptFields choose which of
 * the twelve copyable fields Into writes onto another record, and AsSystemReportEmailDetailAdd
 * builds that target itself, through the parent context when there is one. RecordStatusType
 * translates the numeric RecordStatus to and from a status enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;

using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	/// <summary>
	/// The table name here must match the strings returned by GetTableName and
	/// GetDatabaseTableName, so all three change together.
	/// </summary>
	[global::System.ComponentModel.DataAnnotations.Schema.Table("adderpt")]
	public class SystemReportEmailDetailAdd : CoreModelClass
	{
		/// <summary>
		/// Instance override used through the base class; the static twin below serves callers that
		/// have no instance.
		/// </summary>
		public override string GetTableName()
		{
			return "adderpt";
		}

		public static string GetDatabaseTableName()
		{
			return "adderpt";
		}

		/// <summary>
		/// Leaves ParentContext unset and every property at its type default, so strings are null,
		/// dates are DateTime.MinValue and RecordStatus is 0.
		/// </summary>
		public SystemReportEmailDetailAdd()
		{
		}

		/// <summary>
		/// Defaults are applied before the id is assigned; either step can be skipped by passing
		/// false.
		/// </summary>
		public SystemReportEmailDetailAdd(Opera3SE.Data.OperaORM.System.Context.SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;

			if (setDefaultValues)
			{
				this.SetDefaultValues();
			}

			if (setRecordNewId)
			{
				this.SetNewRecordId();
			}
		}

		/// <summary>
		/// Strings start empty rather than null. AttachmentFileVersionDigits is not touched and
		/// stays 0, which lies inside its 0 to 9 range. Each date comes from its own Now() call.
		/// RecordStatus 1 reads back as Active.
		/// </summary>
		public void SetDefaultValues()
		{
			this.Report = "";
			this.Modules = "";
			this.Recipient = "";
			this.Subject = "";
			this.Body = "";
			this.AttachmentFilename = "";
			this.ReportName = "";
			this.MainTag = "";
			this.VersionNumber = "";
			this.Product = "";
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			this.RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			// The id comes from the base class's NewId.
			this.RecordId = this.NewId();
		}

		/// <summary>
		/// Only binds this record as the copy source; nothing is copied until Into or
		/// AsSystemReportEmailDetailAdd runs.
		/// </summary>
		public SystemReportEmailDetailAddCopyRecordRequest CopyRecord()
		{
			return new SystemReportEmailDetailAddCopyRecordRequest(this);
		}

		public class SystemReportEmailDetailAddCopyRecordRequest
		{
			SystemReportEmailDetailAdd ParentEntity { get; set; }
			SystemReportEmailDetailAdd TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty include list means no include filter, so every field not excluded is
			/// copied.
			/// </summary>
			List<Fields> IncludedFields { get; set; } = new List<Fields>();
			List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public SystemReportEmailDetailAddCopyRecordRequest(SystemReportEmailDetailAdd entity)
			{
				this.ParentEntity = entity;
			}

			/// <summary>
			/// Replaces any earlier include list rather than adding to it. The first parameter
			/// forces at least one field. For example, WithFields(Body, Subject) yields [Subject,
			/// Body]. Duplicates do no harm, because the lists are only tested with Contains.
			/// </summary>
			public SystemReportEmailDetailAddCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList<Fields>();
				IncludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// Has the same replace-not-append behaviour as WithFields, so only the last
			/// ExceptFields call counts.
			/// </summary>
			public SystemReportEmailDetailAddCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList<Fields>();
				ExcludedFields.Add(field);

				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the include list is either empty or
			/// names it, so exclusion wins over inclusion. For example, WithFields(Body,
			/// Subject).ExceptFields(Subject) copies only Body. RecordId, both dates and
			/// ParentContext are never copied, so the target keeps its own.
			/// </summary>
			public void Into(SystemReportEmailDetailAdd template)
			{
				if (!this.ExcludedFields.Contains(Fields.AttachmentFilename) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AttachmentFilename))) template.AttachmentFilename = this.ParentEntity.AttachmentFilename;
				if (!this.ExcludedFields.Contains(Fields.AttachmentFileVersionDigits) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AttachmentFileVersionDigits))) template.AttachmentFileVersionDigits = this.ParentEntity.AttachmentFileVersionDigits;
				if (!this.ExcludedFields.Contains(Fields.Body) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Body))) template.Body = this.ParentEntity.Body;
				if (!this.ExcludedFields.Contains(Fields.MainTag) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MainTag))) template.MainTag = this.ParentEntity.MainTag;
				if (!this.ExcludedFields.Contains(Fields.Modules) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Modules))) template.Modules = this.ParentEntity.Modules;
				if (!this.ExcludedFields.Contains(Fields.Product) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Product))) template.Product = this.ParentEntity.Product;
				if (!this.ExcludedFields.Contains(Fields.Recipient) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Recipient))) template.Recipient = this.ParentEntity.Recipient;
				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!this.ExcludedFields.Contains(Fields.Report) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Report))) template.Report = this.ParentEntity.Report;
				if (!this.ExcludedFields.Contains(Fields.ReportName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReportName))) template.ReportName = this.ParentEntity.ReportName;
				if (!this.ExcludedFields.Contains(Fields.Subject) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Subject))) template.Subject = this.ParentEntity.Subject;
				if (!this.ExcludedFields.Contains(Fields.VersionNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VersionNumber))) template.VersionNumber = this.ParentEntity.VersionNumber;
			}

			/// <summary>
			/// The source's context decides how the target is built. With no context, the bare
			/// constructor is used, so any field left uncopied stays at its type default and the
			/// result gets no RecordId from NewId.
			/// </summary>
			public SystemReportEmailDetailAdd AsSystemReportEmailDetailAdd()
			{
				SystemReportEmailDetailAdd result;

				if (this.ParentEntity.ParentContext != null)
				{
					// The cast assumes ParentContext holds a SystemDatabase, which is what the
					// context-taking constructor stores. It is called with false then true.
					result = ((Opera3SE.Data.OperaORM.System.Context.SystemDatabase)this.ParentEntity.ParentContext).GetNewSystemReportEmailDetailAdd(false, true);
				}
				else
				{
					result = new SystemReportEmailDetailAdd();
				}

				// Copying happens after the target is built, so copied values overwrite whatever
				// the factory set.
				this.Into(result);

				return result;
			}
		}

		/// <summary>
		/// Lists the fields the copy request can select. There are no entries for the dates or the
		/// record id, so those cannot be copied.
		/// </summary>
		public enum Fields
		{
			AttachmentFilename,
			AttachmentFileVersionDigits,
			Body,
			MainTag,
			Modules,
			Product,
			Recipient,
			RecordStatus,
			Report,
			ReportName,
			Subject,
			VersionNumber,
		}

		/// <summary>
		/// Each underscored alias is NotMapped, so Entity Framework ignores it, and Obsolete with
		/// error set to true, so any use fails to compile. The column mapping sits on the property
		/// that follows.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Report' instead.", true)]
		public virtual string _er_reptid { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_reptid")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Report")]
		public virtual string Report { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Modules' instead.", true)]
		public virtual string _er_modules { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_modules")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Modules")]
		public virtual string Modules { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Recipient' instead.", true)]
		public virtual string _er_recpnt { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_recpnt")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Recipient")]
		public virtual string Recipient { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Subject' instead.", true)]
		public virtual string _er_subject { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_subject")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Subject")]
		public virtual string Subject { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Body' instead.", true)]
		public virtual string _er_body { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_body")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Body")]
		public virtual string Body { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AttachmentFilename' instead.", true)]
		public virtual string _er_attname { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_attname")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Attachment Filename")]
		public virtual string AttachmentFilename { get; set; }

		[NotMapped]
		[Obsolete("Use property 'AttachmentFileVersionDigits' instead.", true)]
		public virtual decimal _er_verdgts { get; set; }
		/// <summary>
		/// Validation accepts decimal values from 0 to 9 inclusive.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_verdgts")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Attachment file version digits")]
		[global::System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AttachmentFileVersionDigits { get; set; }

		[NotMapped]
		[Obsolete("Use property 'ReportName' instead.", true)]
		public virtual string _er_reptnam { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("er_reptnam")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Report name")]
		public virtual string ReportName { get; set; }

		[NotMapped]
		[Obsolete("Use property 'MainTag' instead.", true)]
		public virtual string _maintag { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("maintag")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Main Tag")]
		public virtual string MainTag { get; set; }

		[NotMapped]
		[Obsolete("Use property 'VersionNumber' instead.", true)]
		public virtual string _verno { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("verno")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Version Number")]
		public virtual string VersionNumber { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Product' instead.", true)]
		public virtual string _product { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("product")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Product")]
		public virtual string Product { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }
		/// <summary>
		/// The creation and modification dates both carry OperaRequired with the date type;
		/// SetDefaultValues fills them, but the bare constructor leaves them at DateTime.MinValue.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }
		[global::System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual Int16 _state { get; set; }
		/// <summary>
		/// The raw code behind RecordStatusType: 1, 2 and 3 are the recognised values.
		/// </summary>
		[global::System.ComponentModel.DataAnnotations.Schema.Column("state")]
		[global::System.ComponentModel.DataAnnotations.Display(Name = "State")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual Int16 RecordStatus { get; set; }

		/// <summary>
		/// A derived view of RecordStatus that is not stored; reads and writes go through the
		/// numeric column.
		/// </summary>
		[NotMapped]
		[Computed]
		public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
		{
			get
			{
				// The status codes are held as short locals so the comparisons match
				// RecordStatus's Int16 type.
				var _Active = (short)1;
				var _Deleted = (short)2;
				var _Posted = (short)3;

				if (this.RecordStatus == _Active)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
				}
				else if (this.RecordStatus == _Deleted)
				{
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
				}
				else if (this.RecordStatus == _Posted)
				{
					// Code 3 reads back as Transaction, even though the local holding it is named
					// _Posted.
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
				}
				else
				{
					// Any other code, including the 0 left by the bare constructor, reads as
					// UnknownType.
					return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
				}
			}

			set
			{
				// Only Active and Deleted are written. Any other enum value leaves RecordStatus
				// unchanged, so assigning Transaction and reading it back does not return
				// Transaction unless the code was already 3.
				switch (value)
				{
					case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
						this.RecordStatus = 1;
						break;
					case Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
						this.RecordStatus = 2;
						break;
				}
			}
		}
	}
}
