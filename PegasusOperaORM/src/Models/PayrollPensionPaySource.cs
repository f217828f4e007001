using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Sage 50 User Interface name: PayrollPensionPaySource
	/// </summary>
	[Table("wpnps")]
	[DebuggerDisplay("PayrollPensionPaySource [PensionPaySourceCode={PensionPaySourceCode}, Description={Description}]")]
	public class PayrollPensionPaySource : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
#pragma warning disable 0108, 0114
		public override string GetTableName() { return "wpnps"; }
		public static string GetDatabaseTableName() { return "wpnps"; }
#pragma warning restore 0108, 0114

		public PayrollPensionPaySource()
		{
		}

		/// <summary>
		/// The context is stored first because the default values and the new record id both rely
		/// on the base class, and the id may need a context to be drawn from.
		/// </summary>
		public PayrollPensionPaySource(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
		{
			ParentContext = parentContext;
			// Defaults are applied before the id, so a caller asking for both gets a fully
			// populated record with a fresh id. Passing false for both leaves every string null
			// and both dates at DateTime.MinValue.
			if (setDefaultValues == true)
				SetDefaultValues();
			if (setRecordNewId == true)
				SetNewRecordId();
		}

		#region Populate Methods
		/// <summary>
		/// Populates the record with the apropriate default values
		/// </summary>
		public void SetDefaultValues()
		{
			// Required text columns start as empty strings rather than null, so a new record has a
			// value in every column that must be specified.
			PensionPaySourceCode = "";
			Description = "";
			Memo = "";
			// Now() is called once per date, so the created and modified values can differ by the
			// time between the two calls.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A status of 1 reads back as Active through RecordStatusType.
			RecordStatus = 1;
		}

		/// <summary>
		/// Sets the New Record Id
		/// </summary>
		public void SetNewRecordId()
		{
			// This replaces any id the record already holds, so calling it on a saved record gives
			// it a different identity.
			RecordId = NewId();
		}

		/// <summary>
		/// Allows you to clone an existing record in a fluent way.
		/// </summary>
		public PayrollPensionPaySourceCopyRecordRequest CopyRecord()
		{
			// Each call starts a new request with empty include and exclude lists, so settings
			// from an earlier copy never carry over.
			return new PayrollPensionPaySourceCopyRecordRequest(this);
		}
		#endregion

		/// <summary>
		/// These are the only columns the copy request can move. Record id and the two dates are
		/// not listed, so a copy never takes them from the source.
		/// </summary>
		public enum Fields
		{
			Description,
			Memo,
			PensionPaySourceCode,
			RecordStatus
		}

		public class PayrollPensionPaySourceCopyRecordRequest
		{
			#region constructor
			public PayrollPensionPaySourceCopyRecordRequest(PayrollPensionPaySource entity)
			{
				ParentEntity = entity;
			}
			#endregion

			#region private/protected members and methods

			private PayrollPensionPaySource ParentEntity { get; set; }
			private PayrollPensionPaySource TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty list means no restriction, so every field in Fields is copied.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();

			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			#endregion

			#region public methods
            /// <summary>
            /// Allows you to specify which fields will be copied. Not specifying this results in all fields being copied.
            /// You need to pass at least one value.
            /// Either call WithFields or ExceptFields.
            /// </summary>
            public PayrollPensionPaySourceCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// The required first argument guarantees at least one entry; otherwise an empty
				// list would silently mean all fields. Each call replaces the earlier list rather
				// than adding to it. Duplicates are harmless because only Contains is checked.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

            /// <summary>
            /// Allows you to specific which fields will not be copied. Not specifying this results in all fields being copied.
            /// You need to pass at least one value.
            /// Either call WithFields or ExceptFields.
            /// </summary>
            public PayrollPensionPaySourceCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier exclusion list. If both lists are set, exclusion
				// wins: a field named in both is not copied.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// \brief Copies this entities data onto the proposed template.
			///
			/// \param template The template to receive the copied data.
			/// </summary>
			public void Into(PayrollPensionPaySource template)
			{
				// Each field is copied only if it is not excluded and the include list is either
				// empty or names it. Example: WithFields(Memo) with ExceptFields(Memo) copies
				// nothing.
				if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
					template.Description = ParentEntity.Description;

				if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
					template.Memo = ParentEntity.Memo;

				if (!ExcludedFields.Contains(Fields.PensionPaySourceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPaySourceCode)))
					template.PensionPaySourceCode = ParentEntity.PensionPaySourceCode;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// \brief Copies this entities data onto a new entity and returns this new entity.
			///
			/// \returns A PayrollPensionPaySource entity.
			/// </summary>
			public PayrollPensionPaySource AsPayrollPensionPaySource()
			{
				// Without a context this falls back to a bare instance that has no defaults and no
				// id. The context path asks for an id but no defaults, and the listed fields are
				// then copied over it.
				var template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext)?.GetNewPayrollPensionPaySource(false, true) ?? new PayrollPensionPaySource();
				Into(template);
				return template;
			}
			#endregion
		}
		#region Table Fields
		/// <summary>
		/// Sage 50 Caption : "Pen. Pay Source Code"
		/// </summary>
		[Column("wpo_code")]
		[Display(Name = "Pen. Pay Source Code")]
		[OperaRequired(ErrorMessage = "Pen. Pay Source Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual System.String PensionPaySourceCode { get; set; }

		/// <summary>
		/// Marking this obsolete with error set to true makes any use of the raw column name fail
		/// at compile time, and NotMapped keeps it out of the table mapping.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PensionPaySourceCode' instead.", true)]
		public virtual System.String _wpo_code { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Description"
		/// </summary>
		[Column("wpo_desc")]
		[Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual System.String Description { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual System.String _wpo_desc { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Memo"
		/// </summary>
		[Column("wpo_memo")]
		[Display(Name = "Memo")]
		public virtual System.String Memo { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Memo' instead.", true)]
		public virtual System.String _wpo_memo { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Date created"
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Date modified"
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified { get; set; }

		/// <summary>
		/// Sage 50 Caption : "State"
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual System.Int16 RecordStatus { get; set; }

		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual System.Int16 _state { get; set; }

		#endregion
		#region Navigation Properties
		/// <summary>
		/// Sage 50 Caption : "Collection of Emp Pension Details"
		/// </summary>
		[Display(Name = "Collection of Emp Pension Details")]
		public virtual ICollection<PayrollEmpPensionDetail> PayrollEmpPensionDetails { get; set; }

		#endregion
		#region Computed Properties

		/// <summary>
		/// This is a computed view over RecordStatus and is not stored, so queries must filter on
		/// RecordStatus itself.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				short activeRecordStatus = 1;
				short deletedRecordStatus = 2;
				short systemRecordStatus = 3;

				// 1 maps to Active, 2 to Deleted and 3 to Transaction. Any other value, including
				// 0 from a record built without defaults, maps to UnknownType.
				if (this.RecordStatus == activeRecordStatus)
					return RecordStatusTypes.Active;
				else if (this.RecordStatus == deletedRecordStatus)
					return RecordStatusTypes.Deleted;
				else if (this.RecordStatus == systemRecordStatus)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written back. Assigning Transaction or UnknownType
				// leaves RecordStatus unchanged.
				switch (value)
				{
					case RecordStatusTypes.Active: this.RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: this.RecordStatus = 2; break;
				}
			}
		}
		#endregion
	}
}
