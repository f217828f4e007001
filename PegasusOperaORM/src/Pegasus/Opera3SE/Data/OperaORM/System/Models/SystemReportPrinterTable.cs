/*
 * Maps rows of the "seqrplay" table to an entity that holds print settings for one report, and
 * lets those settings be copied onto another instance through a fluent request. A constructor that
 * takes the SystemDatabase context can fill default values and a new record id. CopyRecord starts
 * a request whose WithFields and ExceptFields calls choose which of the Fields members are copied.
 * Into then applies the choice, and AsSystemReportPrinterTable does the same into a fresh entity.
 * Each column property has a NotMapped twin under its raw column name, and RecordStatusType
 * translates the short status code to an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
	/// <summary>
	/// The table name appears here, in GetTableName and in GetDatabaseTableName, and all three must
	/// stay the same.
	/// </summary>
	[Table("seqrplay")]
	public class SystemReportPrinterTable : CoreModelClass
	{
		public override string GetTableName()
		{
			return "seqrplay";
		}


		/// <summary>
		/// Static twin of GetTableName for callers that have no instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "seqrplay";
		}


		/// <summary>
		/// Leaves ParentContext null and every property at its CLR default: strings null, numbers
		/// zero, nullable dates null. AsSystemReportPrinterTable uses this constructor when the
		/// source has no context.
		/// </summary>
		public SystemReportPrinterTable()
		{
		}


		/// <summary>
		/// The two flags are independent. With both false, only ParentContext is set and the rest
		/// stays as in the parameterless constructor.
		/// </summary>
		public SystemReportPrinterTable(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}


		/// <summary>
		/// Only the listed columns are set. LeftMargin, the paper size fields, PaperSource,
		/// PrintQuality and both Default flags stay at zero or false, and Date and Time stay null.
		/// RecordStatus 1 reads back as Active through RecordStatusType. SystemId and PrinterName
		/// are stored exactly as the literals are written.
		/// </summary>
		public void SetDefaultValues()
		{
			Report = "";
			Document = "";
			Description = "";
			PrinterName = "<NONE>";
			ReportFunctions = "";
			Yresolution = 600;
			NoOfCopies = 1M;
			ChainedReport = "";
			SystemId = " 0";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}


		/// <summary>
		/// Overwrites any RecordId already present with the value from NewId().
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}


		/// <summary>
		/// Each call returns a new request with empty include and exclude lists, so every field in
		/// Fields is copied unless the request narrows the set.
		/// </summary>
		public SystemReportPrinterTableCopyRecordRequest CopyRecord()
		{
			return new SystemReportPrinterTableCopyRecordRequest(this);
		}


		public class SystemReportPrinterTableCopyRecordRequest
		{
			private SystemReportPrinterTable ParentEntity { get; set; }
			private SystemReportPrinterTable TemplateSalesAccount { get; set; }


			public SystemReportPrinterTableCopyRecordRequest(SystemReportPrinterTable entity)
			{
				ParentEntity = entity;
			}


			/// <summary>
			/// An empty IncludedFields list means all fields. A field in ExcludedFields is never
			/// copied, even if it is also included.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


			/// <summary>
			/// Replaces any earlier inclusion list instead of adding to it, so only the last
			/// WithFields call counts. The separate first parameter makes the list hold at least
			/// one field. For example, WithFields(Fields.Report, Fields.Document) gives the list
			/// [Document, Report], and order and duplicates have no effect because Into only checks
			/// Contains.
			/// </summary>
			public SystemReportPrinterTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}


			/// <summary>
			/// Also replaces, not merges, an earlier exclusion list. Exclusion is tested first in
			/// Into, so ExceptFields overrides WithFields for any field named in both.
			/// </summary>
			public SystemReportPrinterTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}


			/// <summary>
			/// Each line copies one property when the field is not excluded and the include list is
			/// empty or names it. For example, WithFields(PrinterName, Report).ExceptFields(Report)
			/// copies PrinterName only. RecordId, RecordCreationDate, RecordLastModifiedDate and
			/// ParentContext have no Fields member, so the target keeps its own. A null template
			/// throws at the first field that passes the filter.
			/// </summary>
			public void Into(SystemReportPrinterTable template)
			{
				if (!ExcludedFields.Contains(Fields.ChainedReport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChainedReport))) template.ChainedReport = ParentEntity.ChainedReport;
				if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date))) template.Date = ParentEntity.Date;
				if (!ExcludedFields.Contains(Fields.DefaultEmailReport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultEmailReport))) template.DefaultEmailReport = ParentEntity.DefaultEmailReport;
				if (!ExcludedFields.Contains(Fields.DefaultReport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultReport))) template.DefaultReport = ParentEntity.DefaultReport;
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
				if (!ExcludedFields.Contains(Fields.Document) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Document))) template.Document = ParentEntity.Document;
				if (!ExcludedFields.Contains(Fields.LeftMargin) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeftMargin))) template.LeftMargin = ParentEntity.LeftMargin;
				if (!ExcludedFields.Contains(Fields.NoOfCopies) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoOfCopies))) template.NoOfCopies = ParentEntity.NoOfCopies;
				if (!ExcludedFields.Contains(Fields.PaperLength) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaperLength))) template.PaperLength = ParentEntity.PaperLength;
				if (!ExcludedFields.Contains(Fields.PaperSizeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaperSizeCode))) template.PaperSizeCode = ParentEntity.PaperSizeCode;
				if (!ExcludedFields.Contains(Fields.PaperSource) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaperSource))) template.PaperSource = ParentEntity.PaperSource;
				if (!ExcludedFields.Contains(Fields.PaperWidth1Millimetre) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaperWidth1Millimetre))) template.PaperWidth1Millimetre = ParentEntity.PaperWidth1Millimetre;
				if (!ExcludedFields.Contains(Fields.PrinterName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrinterName))) template.PrinterName = ParentEntity.PrinterName;
				if (!ExcludedFields.Contains(Fields.PrintQuality) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintQuality))) template.PrintQuality = ParentEntity.PrintQuality;
				// RecordStatus is copied like any other field, so a source with status 2 gives a
				// target with status 2 unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.Report) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Report))) template.Report = ParentEntity.Report;
				if (!ExcludedFields.Contains(Fields.ReportFunctions) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReportFunctions))) template.ReportFunctions = ParentEntity.ReportFunctions;
				if (!ExcludedFields.Contains(Fields.SystemId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SystemId))) template.SystemId = ParentEntity.SystemId;
				if (!ExcludedFields.Contains(Fields.Time) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Time))) template.Time = ParentEntity.Time;
				if (!ExcludedFields.Contains(Fields.Yresolution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Yresolution))) template.Yresolution = ParentEntity.Yresolution;
			}


			/// <summary>
			/// With a context, the target comes from GetNewSystemReportPrinterTable on that
			/// context. Without one, the parameterless constructor is used, so fields skipped by
			/// the filter keep CLR defaults and RecordId is not set here.
			/// </summary>
			public SystemReportPrinterTable AsSystemReportPrinterTable()
			{
				var entity = (ParentEntity.ParentContext != null) ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemReportPrinterTable(false, true) : new SystemReportPrinterTable();

				Into(entity);

				return entity;
			}
		}


		/// <summary>
		/// The members are used by equality in the copy request's lists. A new column that should
		/// be copyable needs both a member here and a matching line in Into.
		/// </summary>
		public enum Fields
		{
			ChainedReport,
			Date,
			DefaultEmailReport,
			DefaultReport,
			Description,
			Document,
			LeftMargin,
			NoOfCopies,
			PaperLength,
			PaperSizeCode,
			PaperSource,
			PaperWidth1Millimetre,
			PrinterName,
			PrintQuality,
			RecordStatus,
			Report,
			ReportFunctions,
			SystemId,
			Time,
			Yresolution
		}


		/// <summary>
		/// Each obsolete twin is NotMapped, so Entity Framework ignores it. The true flag on
		/// Obsolete makes any compiled use an error, which steers callers to the named property.
		/// </summary>
		[NotMapped, Obsolete("Use property 'Report' instead.", true)]
		public virtual string _do_reptid { get; set; }

		[Column("do_reptid"), Display(Name="Report")]
		public virtual string Report { get; set; }

		[NotMapped, Obsolete("Use property 'Document' instead.", true)]
		public virtual string _do_docid { get; set; }

		[Column("do_docid"), Display(Name="Document")]
		public virtual string Document { get; set; }

		[NotMapped, Obsolete("Use property 'Description' instead.", true)]
		public virtual string _do_repdesc { get; set; }

		[Column("do_repdesc"), Display(Name="Description")]
		public virtual string Description { get; set; }

		[NotMapped, Obsolete("Use property 'LeftMargin' instead.", true)]
		public virtual decimal _do_margin { get; set; }

		/// <summary>
		/// DataAnnotations validation accepts -999999999 through 9999999999 inclusive. The range is
		/// only checked where that validation is run.
		/// </summary>
		[Column("do_margin"), Display(Name="Left Margin"), Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal LeftMargin { get; set; }

		[NotMapped, Obsolete("Use property 'PrinterName' instead.", true)]
		public virtual string _do_printername { get; set; }

		[Column("do_printername"), Display(Name="Printer Name")]
		public virtual string PrinterName { get; set; }

		[NotMapped, Obsolete("Use property 'DefaultReport' instead.", true)]
		public virtual bool _do_default { get; set; }

		[Column("do_default"), Display(Name="Default Report")]
		public virtual bool DefaultReport { get; set; }

		[NotMapped, Obsolete("Use property 'ReportFunctions' instead.", true)]
		public virtual string _do_repfunc { get; set; }

		[Column("do_repfunc"), Display(Name="Report Functions")]
		public virtual string ReportFunctions { get; set; }

		[NotMapped, Obsolete("Use property 'PaperSizeCode' instead.", true)]
		public virtual int _do_psize { get; set; }

		[Column("do_psize"), Display(Name="Paper Size Code")]
		public virtual int PaperSizeCode { get; set; }

		[NotMapped, Obsolete("Use property 'PaperWidth1Millimetre' instead.", true)]
		public virtual int _do_pwidth { get; set; }

		/// <summary>
		/// Going by its display name, the value is in tenths of a millimetre, so 2100 means 210 mm.
		/// </summary>
		[Column("do_pwidth"), Display(Name="Paper Width (.1 millimetre)")]
		public virtual int PaperWidth1Millimetre { get; set; }

		[NotMapped, Obsolete("Use property 'PaperLength' instead.", true)]
		public virtual int _do_plength { get; set; }

		[Column("do_plength"), Display(Name="Paper Length")]
		public virtual int PaperLength { get; set; }

		[NotMapped, Obsolete("Use property 'Yresolution' instead.", true)]
		public virtual int _do_yres { get; set; }

		[Column("do_yres"), Display(Name="YResolution")]
		public virtual int Yresolution { get; set; }

		[NotMapped, Obsolete("Use property 'DefaultEmailReport' instead.", true)]
		public virtual bool _do_maildef { get; set; }

		[Column("do_maildef"), Display(Name="Default E-Mail Report")]
		public virtual bool DefaultEmailReport { get; set; }

		[NotMapped, Obsolete("Use property 'Date' instead.", true)]
		public virtual DateTime? _sq_date { get; set; }

		/// <summary>
		/// Date and Time are separate nullable columns. SetDefaultValues sets neither, and Into
		/// copies each one only when its own field passes the filter.
		/// </summary>
		[Column("sq_date"), Display(Name="Date")]
		public virtual DateTime? Date { get; set; }

		[NotMapped, Obsolete("Use property 'Time' instead.", true)]
		public virtual DateTime? _sq_time { get; set; }

		[Column("sq_time"), Display(Name="Time")]
		public virtual DateTime? Time { get; set; }

		[NotMapped, Obsolete("Use property 'NoOfCopies' instead.", true)]
		public virtual decimal _do_ncopies { get; set; }

		/// <summary>
		/// Stored as decimal, not as an integer. SetDefaultValues sets it to 1, and validation
		/// allows -999 through 9999.
		/// </summary>
		[Column("do_ncopies"), Display(Name="No of Copies"), Range(typeof(decimal), "-999", "9999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal NoOfCopies { get; set; }

		[NotMapped, Obsolete("Use property 'ChainedReport' instead.", true)]
		public virtual string _do_chain { get; set; }

		[Column("do_chain"), Display(Name="Chained Report")]
		public virtual string ChainedReport { get; set; }

		[NotMapped, Obsolete("Use property 'PaperSource' instead.", true)]
		public virtual decimal _do_source { get; set; }

		[Column("do_source"), Display(Name="Paper Source"), Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal PaperSource { get; set; }

		[NotMapped, Obsolete("Use property 'PrintQuality' instead.", true)]
		public virtual decimal _do_quality { get; set; }

		[Column("do_quality"), Display(Name="Print Quality"), Range(typeof(decimal), "-999", "9999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal PrintQuality { get; set; }

		[NotMapped, Obsolete("Use property 'SystemId' instead.", true)]
		public virtual string _sysid { get; set; }

		[Column("sysid"), Display(Name="System ID")]
		public virtual string SystemId { get; set; }

		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// This column and RecordLastModifiedDate are required by OperaRequired. SetDefaultValues
		/// fills both, but the parameterless constructor leaves them at DateTime's default.
		/// </summary>
		[Column("datecreated"), Display(Name="Date created"), OperaRequired(ErrorMessage="Date created must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		[Column("datemodified"), Display(Name="Date modified"), OperaRequired(ErrorMessage="Date modified must be specified", DataType=OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		[Column("state"), Display(Name="State"), OperaRequired(ErrorMessage="State must be specified", DataType=OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped, Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// Worked mapping: 1 gives Active, 2 gives Deleted, 3 gives Transaction, and any
				// other value, such as 0 or 4, gives UnknownType.
				const short ACTIVE_STATUS = 1;
				const short DELETED_STATUS = 2;
				const short TRANSACTION_STATUS = 3;

				if (RecordStatus == ACTIVE_STATUS)
					return RecordStatusTypes.Active;
				if (RecordStatus == DELETED_STATUS)
					return RecordStatusTypes.Deleted;
				if (RecordStatus == TRANSACTION_STATUS)
					return RecordStatusTypes.Transaction;
				
				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted change RecordStatus. Assigning Transaction or UnknownType
			// leaves the stored code as it was, so reading the property back returns the earlier
			// type.
			set
			{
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
	}
}
