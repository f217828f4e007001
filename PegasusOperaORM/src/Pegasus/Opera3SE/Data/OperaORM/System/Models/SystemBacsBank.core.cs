/*
 * Maps rows of the bacsbank table to an entity holding a bank code string, a numeric style id and
 * the shared audit columns. An entity is built either bare or with its owning SystemDatabase, with
 * optional defaults and a fresh RecordId. CopyRecord returns a fluent request whose include and
 * exclude lists decide which Fields members are copied. Into then copies them onto an existing
 * entity, or AsSystemBacsBank creates and fills a new one. RecordStatusType presents the stored
 * short state as RecordStatusTypes.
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
  [Table("bacsbank")]
  public partial class SystemBacsBank : CoreModelClass
  {
    public override string GetTableName()
    {
      return "bacsbank";
    }

    public static string GetDatabaseTableName()
    {
      return "bacsbank";
    }

    public SystemBacsBank()
    { }

    public SystemBacsBank(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        ParentContext = parentContext;
        // Defaults come before the id, and each step runs only when its flag is true.
        if (setDefaultValues) SetDefaultValues();
        if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// BacsStyleId is not set and stays 0, which lies inside its allowed range.
    /// </summary>
    public void SetDefaultValues()
    {
        BacsBank = "";
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        RecordStatus = 1;
    }

    public void SetNewRecordId()
    {
        RecordId = NewId();
    }
    

    public SystemBacsBankCopyRecordRequest CopyRecord()
		{
			return new SystemBacsBankCopyRecordRequest(this);
		}

    [Column("bankcode"), Display(Name = "BACS Bank")]
    public virtual string BacsBank { get; set; }
    /// <summary>
    /// Because the Obsolete flag is true, using this old name fails the build; NotMapped keeps it
    /// out of persistence, as with every underscore property below.
    /// </summary>
    [NotMapped, Obsolete("Use property 'BacsBank' instead.", true)]
    public virtual string _bankcode { get; set; }

    /// <summary>
    /// Range parses both bounds as decimals and checks only those limits: 999 and 12.5 pass, while
    /// 1000 or -100 fail with the message shown.
    /// </summary>
    [Column("styleid"), Display(Name = "BACS Style ID"), Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
    public virtual decimal BacsStyleId { get; set; }
    [NotMapped, Obsolete("Use property 'BacsStyleId' instead.", true)]
    public virtual decimal _styleid { get; set; }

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
    /// Reading maps 1, 2 and 3 to Active, Deleted and Transaction, and any other stored number to
    /// UnknownType.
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
        // Only Active (1) and Deleted (2) change the stored number; any other value is ignored.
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

		public class SystemBacsBankCopyRecordRequest
		{
			private SystemBacsBank ParentEntity { get; set; }
			private SystemBacsBank TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public SystemBacsBankCopyRecordRequest(SystemBacsBank entity)
      {
          ParentEntity = entity;
      }

			/// <summary>
			/// Replaces, not extends, any earlier include list; the first parameter makes at least
			/// one field required.
			/// </summary>
			public SystemBacsBankCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			public SystemBacsBankCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A field is copied when it is not excluded and the include list is empty or names it.
			/// For example, ExceptFields(BacsStyleId) alone copies BacsBank and RecordStatus.
			/// RecordId and both dates are never copied.
			/// </summary>
			public void Into(SystemBacsBank template)
			{
				if (!ExcludedFields.Contains(Fields.BacsBank) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsBank))) template.BacsBank = ParentEntity.BacsBank;
				if (!ExcludedFields.Contains(Fields.BacsStyleId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsStyleId))) template.BacsStyleId = ParentEntity.BacsStyleId;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			public SystemBacsBank AsSystemBacsBank()
			{
				// With a context, the entity comes from GetNewSystemBacsBank(false, true) and the
				// context must be a SystemDatabase for the cast. Without one, the bare constructor
				// is used, so no defaults or new id are set.
				var newSystemBacsBank = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewSystemBacsBank(false, true) : new SystemBacsBank();
				Into(newSystemBacsBank);
				return newSystemBacsBank;
			}
		}

		/// <summary>
		/// Into has one line per member here, so a new member needs its own line there before it is
		/// copied.
		/// </summary>
		public enum Fields
    {
			BacsBank,
			BacsStyleId,
			RecordStatus
		}
	}
}
