/*
 * Maps one row of the lsegm table to an entity with eleven string columns, creation and
 * modification dates and a short status code, and lets callers copy chosen columns from one entity
 * into another. A record is built either bare or through the constructor that takes a context,
 * which can fill defaults and then assign a new record id. CopyRecord returns a request bound to
 * the source entity; WithFields and ExceptFields narrow which columns move, and Into or
 * AsEditionEdiSegmentDetail performs the copy. RecordStatusType reads and writes the same stored
 * value as RecordStatus through a fixed 1, 2, 3 mapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using DelegateDecompiler;
	using Pegasus.Opera3SE.Data.OperaORM.Core;
	using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

	/// <summary>
	/// The table name here and the strings returned by both methods below must stay identical,
	/// since each names the same table.
	/// </summary>
	[Table("lsegm")]
	public class EditionEdiSegmentDetail : CoreModelClass
	{
		public override string GetTableName()
		{
			return "lsegm";
		}
		/// <summary>
		/// Static twin of GetTableName, so the table name can be read without an instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "lsegm";
		}

		public EditionEdiSegmentDetail()
		{
		}

		/// <summary>
		/// The context is stored first, so copies made later through AsEditionEdiSegmentDetail can
		/// ask it for a new record. Defaults and the new id are separate flags and can be applied
		/// independently.
		/// </summary>
		public EditionEdiSegmentDetail(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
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
		/// String columns become empty strings rather than null, both dates take the current time
		/// from the base class, and status 1 reads back as Active through RecordStatusType.
		/// RecordId is not touched here.
		/// </summary>
		public void SetDefaultValues()
		{
			//Common Fields First
			EdiMessageName = "";
			EdiSegmentIdent = "";
			EdiSegmentDescription = "";
			SegmentMandatory = "";
			FieldsInSegment = "";
			FieldLengthsInSeg = "";
			FieldDecimalPlaces = "";
			FieldTypes = "";
			FieldMandatory = "";
			FieldValidationTbl = "";
			FieldUsesMemo = "";
			RecordCreationDate = this.Now();
			RecordLastModifiedDate = this.Now();
			RecordStatus = 1;
		}

		/// <summary>
		/// Only RecordId changes; the value comes from the base class NewId.
		/// </summary>
		public void SetNewRecordId()
		{
			//Common Fields			
			RecordId = NewId();
		}
		
		public EditionEdiSegmentDetailCopyRecordRequest CopyRecord()
		{
			return new EditionEdiSegmentDetailCopyRecordRequest(this);
		}	

		[Column("ls_message")]		
		[Display(Name="EDI Message Name")]
		public virtual string EdiMessageName { get; set; }

		/// <summary>
		/// Obsolete with error set to true makes any use of this alias a compile error, and
		/// NotMapped keeps it out of the mapping, so only EdiMessageName binds ls_message. Each
		/// later underscore property follows the same pattern for its column.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'EdiMessageName' instead.", true)]
		public virtual string _ls_message { get; set; }

		[Column("ls_segment")]		
		[Display(Name="EDI Segment Ident.")]
		public virtual string EdiSegmentIdent { get; set; }

		[NotMapped]
		[Obsolete("Use property 'EdiSegmentIdent' instead.", true)]
		public virtual string _ls_segment { get; set; }

		[Column("ls_desc")]		
		[Display(Name="EDI Segment Desc.")]
		public virtual string EdiSegmentDescription { get; set; }

		[NotMapped]
		[Obsolete("Use property 'EdiSegmentDescription' instead.", true)]
		public virtual string _ls_desc { get; set; }

		[Column("ls_segman")]		
		[Display(Name="Segment Mandatory")]
		public virtual string SegmentMandatory { get; set; }

		[NotMapped]
		[Obsolete("Use property 'SegmentMandatory' instead.", true)]
		public virtual string _ls_segman { get; set; }

		[Column("ls_field")]		
		[Display(Name="Fields in Segment")]
		public virtual string FieldsInSegment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldsInSegment' instead.", true)]
		public virtual string _ls_field { get; set; }

		[Column("ls_length")]		
		[Display(Name="Field Lengths in Seg")]
		public virtual string FieldLengthsInSeg { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldLengthsInSeg' instead.", true)]
		public virtual string _ls_length { get; set; }

		[Column("ls_dps")]		
		[Display(Name="Field Decimal Places")]
		public virtual string FieldDecimalPlaces { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldDecimalPlaces' instead.", true)]
		public virtual string _ls_dps { get; set; }

		[Column("ls_type")]		
		[Display(Name="Field Types")]
		public virtual string FieldTypes { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldTypes' instead.", true)]
		public virtual string _ls_type { get; set; }

		[Column("ls_mancon")]		
		[Display(Name="Field Mandatory")]
		public virtual string FieldMandatory { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldMandatory' instead.", true)]
		public virtual string _ls_mancon { get; set; }

		[Column("ls_valid")]		
		[Display(Name="Field Validation Tbl")]
		public virtual string FieldValidationTbl { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldValidationTbl' instead.", true)]
		public virtual string _ls_valid { get; set; }

		[Column("ls_memo")]		
		[Display(Name="Field Uses Memo?")]
		public virtual string FieldUsesMemo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'FieldUsesMemo' instead.", true)]
		public virtual string _ls_memo { get; set; }

		/// <summary>
		/// The two dates and the state carry OperaRequired; none of the string columns do.
		/// </summary>
		[Column("datecreated")]		
		[Display(Name="Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified")]		
		[Display(Name="Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		[Column("state")]		
		[Display(Name="State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Derived entirely from RecordStatus, with no storage of its own, and excluded from the
		/// mapping.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get 
			{ 
				short activeValue = 1;
				short deletedValue = 2;
				short transactionValue = 3;

				// Example: a stored 3 reads as Transaction, while 0 or 4 fall through every check
				// and read as UnknownType.
				if (RecordStatus == activeValue)
				{					
					return RecordStatusTypes.Active;
				}
				
				if (RecordStatus == deletedValue)
				{					
					return RecordStatusTypes.Deleted;
				}
				
				if (RecordStatus == transactionValue)
				{					
					return RecordStatusTypes.Transaction;
				}
				
				return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted write a value. Assigning Transaction or UnknownType
				// leaves RecordStatus unchanged, so on a record holding 1 it still reads back as
				// Active.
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

		public class EditionEdiSegmentDetailCopyRecordRequest
		{
			private EditionEdiSegmentDetail ParentEntity { get; set; }
			private EditionEdiSegmentDetail TemplateSalesAccount { get; set; }
			/// <summary>
			/// Both lists start empty, and an empty IncludedFields means every field is eligible
			/// for copying.
			/// </summary>
			private List<EditionEdiSegmentDetail.Fields> IncludedFields { get; set; } = new List<EditionEdiSegmentDetail.Fields>();
			private List<EditionEdiSegmentDetail.Fields> ExcludedFields { get; set; } = new List<EditionEdiSegmentDetail.Fields>();

			public EditionEdiSegmentDetailCopyRecordRequest(EditionEdiSegmentDetail entity)
			{
				this.ParentEntity = entity;
			}
			/// <summary>
			/// The separate first parameter forces at least one field. Each call replaces the
			/// earlier list instead of adding to it, and the order of entries does not matter
			/// because Into only tests membership.
			/// </summary>
			public EditionEdiSegmentDetailCopyRecordRequest WithFields(EditionEdiSegmentDetail.Fields field, params EditionEdiSegmentDetail.Fields[] fields)
			{
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Also replaces any earlier list. Exclusion beats inclusion in Into, so a field named
			/// in both lists is not copied.
			/// </summary>
			public EditionEdiSegmentDetailCopyRecordRequest ExceptFields(EditionEdiSegmentDetail.Fields field, params EditionEdiSegmentDetail.Fields[] fields)
			{
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// A field is copied when it is not excluded and either no includes were given or it is
			/// included. Example: WithFields(FieldTypes, FieldMandatory).ExceptFields(FieldTypes)
			/// copies only FieldMandatory. RecordId and both dates have no Fields entry, so the
			/// target always keeps its own values for them.
			/// </summary>
			public void Into(EditionEdiSegmentDetail template)
			{
				//Common Fields
				
				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiMessageName)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiMessageName)))
				{
					template.EdiMessageName = ParentEntity.EdiMessageName;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiSegmentDescription)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiSegmentDescription)))
				{
					template.EdiSegmentDescription = ParentEntity.EdiSegmentDescription;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiSegmentIdent)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.EdiSegmentIdent)))
				{
					template.EdiSegmentIdent = ParentEntity.EdiSegmentIdent;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldDecimalPlaces)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldDecimalPlaces)))
				{
					template.FieldDecimalPlaces = ParentEntity.FieldDecimalPlaces;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldLengthsInSeg)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldLengthsInSeg)))
				{
					template.FieldLengthsInSeg = ParentEntity.FieldLengthsInSeg;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldMandatory)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldMandatory)))
				{
					template.FieldMandatory = ParentEntity.FieldMandatory;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldsInSegment)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldsInSegment)))
				{
					template.FieldsInSegment = ParentEntity.FieldsInSegment;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldTypes)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldTypes)))
				{
					template.FieldTypes = ParentEntity.FieldTypes;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldUsesMemo)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldUsesMemo)))
				{
					template.FieldUsesMemo = ParentEntity.FieldUsesMemo;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldValidationTbl)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.FieldValidationTbl)))
				{
					template.FieldValidationTbl = ParentEntity.FieldValidationTbl;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.RecordStatus)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.RecordStatus)))
				{
					// The raw short is copied, so the target's RecordStatusType follows whatever
					// code the source holds, including unmapped ones.
					template.RecordStatus = ParentEntity.RecordStatus;
				}			

				if (!ExcludedFields.Contains(EditionEdiSegmentDetail.Fields.SegmentMandatory)
					&& (IncludedFields.Count == 0 || IncludedFields.Contains(EditionEdiSegmentDetail.Fields.SegmentMandatory)))
				{
					template.SegmentMandatory = ParentEntity.SegmentMandatory;
				}			
			}
			/// <summary>
			/// With a context, the new record comes from the context's
			/// GetNewEditionEdiSegmentDetail called with false and true. Without one, it is a bare
			/// instance with no defaults, no new id and no context. Either way Into then fills it
			/// from the source.
			/// </summary>
			public EditionEdiSegmentDetail AsEditionEdiSegmentDetail()
			{
				EditionEdiSegmentDetail template;
				if (ParentEntity.ParentContext != null)
				{
					template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionEdiSegmentDetail(false, true);
				}
				else
				{
					template = new EditionEdiSegmentDetail();
				}
				Into(template);
				return template;
			}	
		}

		/// <summary>
		/// Lists the copyable columns only; the creation and modification dates are absent, so Into
		/// has no way to copy them.
		/// </summary>
		public enum Fields
		{			
			EdiMessageName,
			EdiSegmentDescription,
			EdiSegmentIdent,
			FieldDecimalPlaces,
			FieldLengthsInSeg,
			FieldMandatory,
			FieldsInSegment,
			FieldTypes,
			FieldUsesMemo,
			FieldValidationTbl,
			RecordStatus,
			SegmentMandatory
		}
	}
}
