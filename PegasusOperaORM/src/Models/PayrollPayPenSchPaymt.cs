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
	/// Sage 50 User Interface name: PayrollPayPenSchPaymt
	/// </summary>
	[Table("wpnpy")]
	[DebuggerDisplay("PayrollPayPenSchPaymt [PensionSchemeCode={PensionSchemeCode}, PaymentProfCode={PaymentProfCode}]")]
	public class PayrollPayPenSchPaymt : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
	{
#pragma warning disable 0108, 0114
		public override string GetTableName() { return "wpnpy"; }
		public static string GetDatabaseTableName() { return "wpnpy"; }
#pragma warning restore 0108, 0114
		/// <summary>
		/// This is the cached linked scheme. The flag below records whether a lookup or an
		/// assignment has already happened, so a lookup that returned null is not repeated.
		/// </summary>
		PayrollPayPensionScheme __PayrollPayPensionScheme = null;
		bool __FetchedPayrollPayPensionScheme = false;

		public PayrollPayPenSchPaymt()
		{
		}

		public PayrollPayPenSchPaymt(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
		{
			ParentContext = parentContext;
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
			// Defaults set the scheme code to an empty string, so a lazy lookup on a new record
			// searches for a scheme whose code is empty.
			PensionSchemeCode = "";
			PaymentProfCode = "";
			Comment = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		/// <summary>
		/// Before saving, the code is taken from the linked scheme if one was fetched or assigned.
		/// An assigned scheme therefore overrides any code set directly. Assigning null leaves the
		/// code as it is.
		/// </summary>
		internal override void PreSave(Pegasus.Opera3SE.Data.OperaORM.Core.CoreContext context)
		{
			if (__FetchedPayrollPayPensionScheme && (__PayrollPayPensionScheme != null))
			{
				this.PensionSchemeCode = __PayrollPayPensionScheme.PensionSchemeCode;
			}
		}

		/// <summary>
		/// Sets the New Record Id
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}

		/// <summary>
		/// Allows you to clone an existing record in a fluent way.
		/// </summary>
		public PayrollPayPenSchPaymtCopyRecordRequest CopyRecord()
		{
			return new PayrollPayPenSchPaymtCopyRecordRequest(this);
		}
		#endregion

		/// <summary>
		/// Only these columns are copied. The id, the dates, the foreign key column and the cached
		/// scheme link stay with the source.
		/// </summary>
		public enum Fields
		{
			Comment,
			PaymentProfCode,
			PensionSchemeCode,
			RecordStatus
		}

		public class PayrollPayPenSchPaymtCopyRecordRequest
		{
			#region constructor
			public PayrollPayPenSchPaymtCopyRecordRequest(PayrollPayPenSchPaymt entity)
			{
				ParentEntity = entity;
			}
			#endregion

			#region private/protected members and methods

			private PayrollPayPenSchPaymt ParentEntity { get; set; }
			private PayrollPayPenSchPaymt TemplateSalesAccount { get; set; }

			private List<Fields> IncludedFields { get; set; } = new List<Fields>();

			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			#endregion

			#region public methods
            /// <summary>
            /// Allows you to specify which fields will be copied. Not specifying this results in all fields being copied.
            /// You need to pass at least one value.
            /// Either call WithFields or ExceptFields.
            /// </summary>
            public PayrollPayPenSchPaymtCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

            /// <summary>
            /// Allows you to specific which fields will not be copied. Not specifying this results in all fields being copied.
            /// You need to pass at least one value.
            /// Either call WithFields or ExceptFields.
            /// </summary>
            public PayrollPayPenSchPaymtCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// \brief Copies this entities data onto the proposed template.
			///
			/// \param template The template to receive the copied data.
			/// </summary>
			public void Into(PayrollPayPenSchPaymt template)
			{
				if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
					template.Comment = ParentEntity.Comment;

				if (!ExcludedFields.Contains(Fields.PaymentProfCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaymentProfCode)))
					template.PaymentProfCode = ParentEntity.PaymentProfCode;

				if (!ExcludedFields.Contains(Fields.PensionSchemeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionSchemeCode)))
					template.PensionSchemeCode = ParentEntity.PensionSchemeCode;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// \brief Copies this entities data onto a new entity and returns this new entity.
			///
			/// \returns A PayrollPayPenSchPaymt entity.
			/// </summary>
			public PayrollPayPenSchPaymt AsPayrollPayPenSchPaymt()
			{
				// The copied PensionSchemeCode is set on the new record, but the cached scheme
				// link is not, so that record looks its scheme up again.
				var template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext)?.GetNewPayrollPayPenSchPaymt(false, true) ?? new PayrollPayPenSchPaymt();
				Into(template);
				return template;
			}
			#endregion
		}
		#region Table Fields
		/// <summary>
		/// Sage 50 Caption : "Pension Scheme Code"
		/// </summary>
		[Column("wpn_code")]
		[Display(Name = "Pension Scheme Code")]
		public virtual System.String PensionSchemeCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PensionSchemeCode' instead.", true)]
		public virtual System.String _wpn_code { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Payment Prof Code"
		/// </summary>
		[Column("wpn_paycde")]
		[Display(Name = "Payment Prof Code")]
		public virtual System.String PaymentProfCode { get; set; }

		[NotMapped]
		[Obsolete("Use property 'PaymentProfCode' instead.", true)]
		public virtual System.String _wpn_paycde { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Comment"
		/// </summary>
		[Column("wpn_comment")]
		[Display(Name = "Comment")]
		public virtual System.String Comment { get; set; }

		[NotMapped]
		[Obsolete("Use property 'Comment' instead.", true)]
		public virtual System.String _wpn_comment { get; set; }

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

		/// <summary>
		/// This mapped column holds the scheme key on the entity framework side. While it is
		/// non-null, the getter below does not run its own lookup.
		/// </summary>
		[Column("_fk_company_wpnpy_wpnsc_payrollpaypensionscheme_wps_code")]
		[Display(Name = "Foreign key field for wpnsc to wpnpy - PayrollPayPensionScheme to PayrollPayPenSchPaymts")]
		public virtual System.String _VirtualForeignKeyForfkcompanywpnpywpnscpayrollpaypensionschemewpscode { get; set; }

		[NotMapped]
		[Obsolete("Use property '_VirtualForeignKeyForfkcompanywpnpywpnscpayrollpaypensionschemewpscode' instead.", true)]
		public virtual System.String __fk_company_wpnpy_wpnsc_payrollpaypensionscheme_wps_code { get; set; }

		/// <summary>
		/// Sage 50 Caption : "Pay. Pension Scheme"
		/// </summary>
		[Display(Name = "Pay. Pension Scheme")]
		public virtual PayrollPayPensionScheme PayrollPayPensionScheme
		{
			get
			{
				// A lookup runs only when nothing has been fetched or assigned yet, the foreign
				// key column is null and no cached value exists. Otherwise the cached value,
				// possibly null, is returned.
				if (!__FetchedPayrollPayPensionScheme && _VirtualForeignKeyForfkcompanywpnpywpnscpayrollpaypensionschemewpscode == null && __PayrollPayPensionScheme == null)
				{
					var parentContext = (Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentContext;
					if (parentContext == null)
					{
						// A record built with the parameterless constructor has no context, so
						// reading this property before any assignment throws.
						throw new System.Exception("Unable to obtain parent context");
					}
					// This matches on the current PensionSchemeCode and takes the first hit.
					// Because the result is cached, later changes to the code do not trigger a
					// fresh lookup.
					__PayrollPayPensionScheme = parentContext.PayrollPayPensionSchemes.FirstOrDefault(p => p.PensionSchemeCode == PensionSchemeCode);
					__FetchedPayrollPayPensionScheme = true;
				}
				return __PayrollPayPensionScheme;
			}
			set
			{
				// Setting the flag stops any later lookup, even when null is assigned, and lets
				// PreSave copy this scheme's code.
				__FetchedPayrollPayPensionScheme = true;
				__PayrollPayPensionScheme = value;
			}
		}
		#endregion
		#region Computed Properties

		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				short activeRecordStatus = 1;
				short deletedRecordStatus = 2;
				short systemRecordStatus = 3;

				// This uses the same mapping as the pay source model: 1 Active, 2 Deleted, 3
				// Transaction, anything else UnknownType.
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
				// Values other than Active and Deleted leave the stored status unchanged.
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
