/*
 * Maps rows of the addslook table to an entity holding three lookup strings, a flag and the shared
 * audit columns. It also lets a caller copy chosen values from one record into another. Entities
 * are built either bare or through the context constructor, which stores the owning SystemDatabase
 * and can also fill defaults and a fresh RecordId. CopyRecord opens a fluent request: WithFields
 * and ExceptFields pick which Fields members travel, then Into writes them onto an existing
 * entity, or AsAddslook makes a new one and fills it.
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
  [Table("addslook")]
  public partial class Addslook : CoreModelClass
  {
    public override string GetTableName()
    {
      return "addslook";
    }

    public static string GetDatabaseTableName()
    {
      return "addslook";
    }

    public Addslook()
    { }

    public Addslook(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
    {
        ParentContext = parentContext;
        // Defaults are applied before the id, and either step can be skipped; with both flags
        // false the entity only gains its context.
        if (setDefaultValues) SetDefaultValues();
        if (setRecordNewId) SetNewRecordId();
    }

    /// <summary>
    /// LkResv keeps its default false, and RecordStatus 1 is the number the RecordStatusType getter
    /// reads as Active.
    /// </summary>
    public void SetDefaultValues()
    {
        LkType = "";
        LkCode = "";
        LkDesc = "";
        RecordCreationDate = Now();
        RecordLastModifiedDate = Now();
        RecordStatus = 1;
    }

    public void SetNewRecordId()
    {
        RecordId = NewId();
    }
    

    /// <summary>
    /// Nothing is copied until Into or AsAddslook is called on the returned request.
    /// </summary>
    public AddslookCopyRecordRequest CopyRecord()
		{
			return new AddslookCopyRecordRequest(this);
		}

    [Column("lk_type"), Display(Name = "Lk_type")]
    public virtual string LkType { get; set; }
    /// <summary>
    /// The true flag on Obsolete turns any use of this old column-style name into a build error,
    /// and NotMapped keeps it out of the table mapping; every mapped column below has the same
    /// pair.
    /// </summary>
    [NotMapped, Obsolete("Use property 'LkType' instead.", true)]
    public virtual string _lk_type { get; set; }

    [Column("lk_code"), Display(Name = "Lk_code")]
    public virtual string LkCode { get; set; }
    [NotMapped, Obsolete("Use property 'LkCode' instead.", true)]
    public virtual string _lk_code { get; set; }

    [Column("lk_desc"), Display(Name = "Lk_desc")]
    public virtual string LkDesc { get; set; }
    [NotMapped, Obsolete("Use property 'LkDesc' instead.", true)]
    public virtual string _lk_desc { get; set; }

    [Column("lk_resv"), Display(Name = "Lk_resv")]
    public virtual bool LkResv { get; set; }
    [NotMapped, Obsolete("Use property 'LkResv' instead.", true)]
    public virtual bool _lk_resv { get; set; }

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
    /// Derived from RecordStatus and not stored: 1, 2 and 3 read as Active, Deleted and
    /// Transaction, and any other number reads as UnknownType.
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
        // Only Active (1) and Deleted (2) write a number; any other value leaves RecordStatus as
        // it was.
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

		public class AddslookCopyRecordRequest
		{
			private Addslook ParentEntity { get; set; }
			private Addslook TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

      public AddslookCopyRecordRequest(Addslook entity)
      {
          ParentEntity = entity;
      }

			/// <summary>
			/// Each call replaces the earlier include list rather than adding to it, so
			/// WithFields(LkCode) followed by WithFields(LkDesc) leaves only LkDesc; ExceptFields
			/// behaves the same way for its list.
			/// </summary>
			public AddslookCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			public AddslookCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// An exclusion always wins, and an empty include list lets every field through. For
			/// example, WithFields(LkCode, LkDesc) with ExceptFields(LkDesc) assigns only LkCode.
			/// RecordId and both dates are never copied.
			/// </summary>
			public void Into(Addslook template)
			{
				if (!ExcludedFields.Contains(Fields.LkCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LkCode))) template.LkCode = ParentEntity.LkCode;
				if (!ExcludedFields.Contains(Fields.LkDesc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LkDesc))) template.LkDesc = ParentEntity.LkDesc;
				if (!ExcludedFields.Contains(Fields.LkResv) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LkResv))) template.LkResv = ParentEntity.LkResv;
				if (!ExcludedFields.Contains(Fields.LkType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LkType))) template.LkType = ParentEntity.LkType;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			public Addslook AsAddslook()
			{
				// With a context, the new entity comes from GetNewAddslook(false, true), and the
				// cast requires that context to be a SystemDatabase. Without a context, the bare
				// constructor yields an entity with no defaults and no new id.
				var newAddslook = ParentEntity.ParentContext != null ? ((SystemDatabase)ParentEntity.ParentContext).GetNewAddslook(false, true) : new Addslook();
				Into(newAddslook);
				return newAddslook;
			}
		}

		/// <summary>
		/// Into tests each member explicitly, so a member added here is copied only once Into has a
		/// matching line.
		/// </summary>
		public enum Fields
    {
			LkCode,
			LkDesc,
			LkResv,
			LkType,
			RecordStatus
		}
	}
}
