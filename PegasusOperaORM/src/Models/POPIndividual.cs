using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	/// <summary>
	/// Entity for the dname table; the Table attribute, GetTableName, GetDatabaseTableName and the
	/// debugger display must stay in step.
	/// </summary>
	[Table("dname")]
	[DebuggerDisplay("POPIndividual [IndividualCode={IndividualCode}]")]
	public class POPIndividual: CoreModelClass
	{
		public override string GetTableName() { return "dname"; }
		public static string GetDatabaseTableName() { return "dname"; }
		#region Class constructors

		public POPIndividual() : base() { }
		/// <summary>
		/// Setting ParentContext first lets AsPOPIndividual later build copies through the same
		/// context; the defaults and the new id are each applied only when asked for.
		/// </summary>
		public POPIndividual(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId){
			ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		#endregion //Class constructors

		#region Class methods
		/// <summary>
		/// Text fields become empty strings, not null, and the record starts active (state 1).
		/// Checksum1 and Inactive are left at their type defaults, 0 and false.
		/// </summary>
		public void SetDefaultValues() {
			IndividualCode = "";
			POPPurchasingDepartmentCode = "";
			JobTitle = "";
			Telephone = "";
			FaxNumber = "";
			Comments = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		
		public POPIndividualCopyRecordRequest CopyRecord()
		{
			return new POPIndividualCopyRecordRequest(this);
		}

		public enum Fields
		{
			/// <summary>
			/// The value of the Checksum 1.
			/// [Field name: check1]
			/// </summary>
			Checksum1,
			/// <summary>
			/// The value of the Comments.
			/// [Field name: sq_memo]
			/// </summary>
			Comments,
			/// <summary>
			/// The value of the Fax Number.
			/// [Field name: dn_wfaxno]
			/// </summary>
			FaxNumber,
			/// <summary>
			/// The value of the Inactive.
			/// [Field name: dn_inact]
			/// </summary>
			Inactive,
			/// <summary>
			/// The value of the Individual.
			/// [Field name: dn_ref]
			/// </summary>
			IndividualCode,
			/// <summary>
			/// The value of the Job Title.
			/// [Field name: dn_jtitle]
			/// </summary>
			JobTitle,
			/// <summary>
			/// The value of the Purchasing Dept.
			/// [Field name: dn_ddref]
			/// </summary>
			POPPurchasingDepartmentCode,
			/// <summary>
			/// The value of the Internal Record State.
			/// [Field name: state]
			/// </summary>
			RecordStatus,
			/// <summary>
			/// The value of the Telephone.
			/// [Field name: dn_wteleno]
			/// </summary>
			Telephone,
		}
		public class POPIndividualCopyRecordRequest
		{
			private POPIndividual ParentEntity { get; set; }
			private POPIndividual TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public POPIndividualCopyRecordRequest(POPIndividual entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Each call replaces any earlier include list; the first field is appended after the
			/// params array, so after this call the list is never empty and only listed fields are
			/// copied.
			/// </summary>
			public POPIndividualCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// A second call discards the earlier exclusions rather than merging them.
			/// </summary>
			public POPIndividualCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
			
			/// <summary>
			/// A field is copied only if it is not excluded and either the include list is empty or
			/// it names the field, so exclusion always wins. For example WithFields(Telephone,
			/// FaxNumber).ExceptFields(FaxNumber) copies Telephone alone. The record id and both
			/// dates are never copied.
			/// </summary>
			public void Into(POPIndividual template)
			{
				if(!ExcludedFields.Contains(Fields.Checksum1) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Checksum1))) template.Checksum1 = ParentEntity.Checksum1;
				if(!ExcludedFields.Contains(Fields.Comments) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
				if(!ExcludedFields.Contains(Fields.FaxNumber) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.FaxNumber))) template.FaxNumber = ParentEntity.FaxNumber;
				if(!ExcludedFields.Contains(Fields.Inactive) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Inactive))) template.Inactive = ParentEntity.Inactive;
				if(!ExcludedFields.Contains(Fields.IndividualCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.IndividualCode))) template.IndividualCode = ParentEntity.IndividualCode;
				if(!ExcludedFields.Contains(Fields.JobTitle) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.JobTitle))) template.JobTitle = ParentEntity.JobTitle;
				if(!ExcludedFields.Contains(Fields.POPPurchasingDepartmentCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.POPPurchasingDepartmentCode))) template.POPPurchasingDepartmentCode = ParentEntity.POPPurchasingDepartmentCode;
				if(!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
				if(!ExcludedFields.Contains(Fields.Telephone) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.Telephone))) template.Telephone = ParentEntity.Telephone;
			}

			/// <summary>
			/// With a context the copy gets a fresh id but no defaults, so its dates and any fields
			/// filtered out stay unset; without a context it is a bare instance with no id.
			/// </summary>
			public POPIndividual AsPOPIndividual()
			{
				POPIndividual val;
				if (ParentEntity.ParentContext != null)
					val = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPIndividual(initialiseValues: false, initialiseRecordId:true);
				else
					val = new POPIndividual();
				Into(val);
				return val;
			}
		}
		#endregion //Class methods

		#region Class properties

		[Column("dn_ref")]
		[Display(Name = "Individual")]
		public virtual string IndividualCode { get; set; }
		/// <summary>
		/// The value of the Individual.
		/// [Field name: dn_ref]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IndividualCode' instead.", true)]
		public virtual string _dn_ref { get; set; }

		[Column("dn_ddref")]
		[Display(Name = "Purchasing Dept")]
		public virtual string POPPurchasingDepartmentCode { get; set; }
		/// <summary>
		/// The value of the Purchasing Dept.
		/// [Field name: dn_ddref]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'POPPurchasingDepartmentCode' instead.", true)]
		public virtual string _dn_ddref { get; set; }

		[Column("dn_jtitle")]
		[Display(Name = "Job Title")]
		public virtual string JobTitle { get; set; }
		/// <summary>
		/// The value of the Job Title.
		/// [Field name: dn_jtitle]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobTitle' instead.", true)]
		public virtual string _dn_jtitle { get; set; }

		[Column("dn_wteleno")]
		[Display(Name = "Telephone")]
		public virtual string Telephone { get; set; }
		/// <summary>
		/// The value of the Telephone.
		/// [Field name: dn_wteleno]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Telephone' instead.", true)]
		public virtual string _dn_wteleno { get; set; }

		[Column("dn_wfaxno")]
		[Display(Name = "Fax Number")]
		public virtual string FaxNumber { get; set; }
		/// <summary>
		/// The value of the Fax Number.
		/// [Field name: dn_wfaxno]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'FaxNumber' instead.", true)]
		public virtual string _dn_wfaxno { get; set; }

		/// <summary>
		/// The Range attribute limits this value to -9999 through 99999 when data annotations are
		/// validated.
		/// </summary>
		[Column("check1")]
		[Display(Name = "Checksum 1")]
		[System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Checksum1 { get; set; }
		/// <summary>
		/// The value of the Checksum 1.
		/// [Field name: check1]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Checksum1' instead.", true)]
		public virtual decimal _check1 { get; set; }

		[Column("dn_inact")]
		[Display(Name = "Inactive")]
		public virtual bool Inactive { get; set; }
		/// <summary>
		/// The value of the Inactive.
		/// [Field name: dn_inact]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Inactive' instead.", true)]
		public virtual bool _dn_inact { get; set; }

		[Column("sq_memo")]
		[Display(Name = "Comments")]
		public virtual string Comments { get; set; }
		/// <summary>
		/// The value of the Comments.
		/// [Field name: sq_memo]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Comments' instead.", true)]
		public virtual string _sq_memo { get; set; }

		///<summary>
		/// The value of the Record Created Date.
		/// [Field name: datecreated]
		/// [Field type: date]
		///</summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified",
						  DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		/// <summary>
		/// The value of the Record Created Date.
		/// [Field name: datecreated]
		/// [Field type: date]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		///<summary>
		/// The value of the Record Last Modified Date/Time.
		/// [Field name: datemodified]
		/// [Field type: date]
		///</summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified",
						  DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		/// <summary>
		/// The value of the Record Last Modified Date/Time.
		/// [Field name: datemodified]
		/// [Field type: date]
		///</summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// The value of the Internal Record State.
		/// [Field name: state]
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified",
							DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		/// <summary>
		/// The value of the Internal Record State.
		/// [Field name: state]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }
		[NotMapped]
		[DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
		{
			get {
				const short active = 1;
				const short deleted = 2;
				const short deletedN = 3;
				if (RecordStatus == active)
				{
					return RecordStatusTypes.Active;
				}
				if (RecordStatus == deleted)
				{
					return RecordStatusTypes.Deleted;
				}
				// State 3 maps to Transaction rather than Deleted.
				if (RecordStatus == deletedN)
				{
					return RecordStatusTypes.Transaction;
				}
				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted can be written; Transaction and any other value leave
			// RecordStatus as it was.
			set {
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
		#endregion //Class properties
	}
    // end of class POPIndividual

} // end of namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
