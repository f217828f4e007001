/*
 * Maps rows of the bacsformat table to an entity describing one formula line. Each line has a
 * header, body or footer type, a numeric format id, a sequence number and the formula text, plus
 * the shared audit columns. Entities are built either bare or with their owning SystemDatabase,
 * which optionally fills defaults and a fresh RecordId. CopyRecord starts a fluent request.
 * WithFields and ExceptFields pick which Fields members are copied, and Into applies them to an
 * existing entity. AsSystemBacsFormat makes a new entity and fills it.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using Pegasus.Opera3SE.Data.OperaORM.System.Models;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
  [Table("bacsformat")]
  public partial class SystemBacsFormat : CoreModelClass
  {
    public override string GetTableName()
    {
      return "bacsformat";
    }

    public static string GetDatabaseTableName()
    {
      return "bacsformat";
    }

    public SystemBacsFormat()
    { }

    public SystemBacsFormat(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        ParentContext = parentContext;
        // Either step can be skipped; when both run, defaults are set first and the id second.
        if (setDefaultValues) SetDefaultValues();
        if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// BacsFormatId and Sequence are not set and stay 0, which fits both of their ranges.
    /// </summary>
    public void SetDefaultValues()
    {
        HeaderBodyFooter = "";
        Formula = "";
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        RecordStatus = 1;
    }

    public void SetNewRecordId()
    {
        RecordId = NewId();
    }
    

    public SystemBacsFormatCopyRecordRequest CopyRecord()
		{
			return new SystemBacsFormatCopyRecordRequest(this);
		}

    [Column("formattype"), Display(Name = "Header/Body/Footer")]
    public virtual string HeaderBodyFooter { get; set; }
    /// <summary>
    /// With the Obsolete flag true, any use of this raw column name is a build error, and NotMapped
    /// stops it from being persisted; the later underscore properties work the same way.
    /// </summary>
    [NotMapped, Obsolete("Use property 'HeaderBodyFooter' instead.", true)]
    public virtual string _formattype { get; set; }

    /// <summary>
    /// Valid values run from -99 to 999 as decimals; 1000 fails validation with the range message.
    /// </summary>
    [Column("formatid"), Display(Name = "BACS Format ID"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal BacsFormatId { get; set; }
    [NotMapped, Obsolete("Use property 'BacsFormatId' instead.", true)]
    public virtual decimal _formatid { get; set; }

    /// <summary>
    /// Narrower than the format id: -9 to 99, so 100 fails while 99 and -9 pass.
    /// </summary>
    [Column("sequence"), Display(Name = "Sequence"), Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal Sequence { get; set; }
    [NotMapped, Obsolete("Use property 'Sequence' instead.", true)]
    public virtual decimal _sequence { get; set; }

    [Column("formula"), Display(Name = "Formula")]
    public virtual string Formula { get; set; }
    [NotMapped, Obsolete("Use property 'Formula' instead.", true)]
    public virtual string _formula { get; set; }

    [Column("datecreated"), Display(Name = "Date created"),
     OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordCreationDate { get; set; }
    [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
    public virtual DateTime _datecreated { get; set; }

    [Column("datemodified"), Display(Name = "Date modified"),
     OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
    public virtual DateTime _datemodified { get; set; }

    [Column("state"), Display(Name = "State"),
     OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
    public virtual short RecordStatus { get; set; }
    [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
    public virtual short _state { get; set; }

    /// <summary>
    /// Not a column: values 1, 2 and 3 read as Active, Deleted and Transaction, and anything else
    /// reads as UnknownType.
    /// </summary>
    [NotMapped, Computed]
    public RecordStatusTypes RecordStatusType
    {
        get
        {
            const short RecordStatusActive = 1;
            const short RecordStatusDeleted = 2;
            const short RecordStatusTransaction = 3;

            if (RecordStatus == RecordStatusActive) return RecordStatusTypes.Active;
            else if (RecordStatus == RecordStatusDeleted) return RecordStatusTypes.Deleted;
            else if (RecordStatus == RecordStatusTransaction) return RecordStatusTypes.Transaction;
            else return RecordStatusTypes.UnknownType;
        }
        // Just Active (1) and Deleted (2) are written; other values leave RecordStatus unchanged.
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

		public class SystemBacsFormatCopyRecordRequest
		{
			private SystemBacsFormat ParentEntity { get; set; }
			private SystemBacsFormat TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public SystemBacsFormatCopyRecordRequest(SystemBacsFormat entity)
      {
          ParentEntity = entity;
      }

			/// <summary>
			/// The include list is rebuilt on every call, so only the last call's fields count.
			/// </summary>
			public SystemBacsFormatCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Also rebuilt on every call; an excluded field is skipped even when WithFields names
			/// it.
			/// </summary>
			public SystemBacsFormatCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// The assignments are independent, so their order does not matter. For example,
			/// WithFields(Formula, Sequence) with ExceptFields(Sequence) copies only Formula. With
			/// both lists empty, all five fields are copied. RecordId and the two dates are never
			/// copied.
			/// </summary>
			public void Into(SystemBacsFormat template)
			{
				if (!ExcludedFields.Contains(Fields.BacsFormatId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsFormatId))) template.BacsFormatId = ParentEntity.BacsFormatId;
				if (!ExcludedFields.Contains(Fields.Formula) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Formula))) template.Formula = ParentEntity.Formula;
				if (!ExcludedFields.Contains(Fields.HeaderBodyFooter) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HeaderBodyFooter))) template.HeaderBodyFooter = ParentEntity.HeaderBodyFooter;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.Sequence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sequence))) template.Sequence = ParentEntity.Sequence;
			}

			public SystemBacsFormat AsSystemBacsFormat()
			{
				// When the source has a context, it must be a SystemDatabase, and
				// GetNewSystemBacsFormat(false, true) supplies the entity. Otherwise the bare
				// constructor gives one without defaults or a new id.
				var newSystemBacsFormat = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemBacsFormat(false, true) : new SystemBacsFormat();
				Into(newSystemBacsFormat);
				return newSystemBacsFormat;
			}
		}

		/// <summary>
		/// Only these five members can be copied, each through its own line in Into.
		/// </summary>
		public enum Fields
    {
			BacsFormatId,
			Formula,
			HeaderBodyFooter,
			RecordStatus,
			Sequence
		}
	}
}
