using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.ComponentModel.DataAnnotations;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Entity for the dmxsory table; the Table attribute, GetTableName and GetDatabaseTableName all
	/// carry the same name and must change together.
	/// </summary>
	[Table("dmxsory")]
	public class ZaltatoHelpdeskAccessory: CoreModelClass
	{
		public override string GetTableName() { return "dmxsory"; }
		public static string GetDatabaseTableName() { return "dmxsory"; }
		#region Class constructors

		public ZaltatoHelpdeskAccessory() : base() { }
		/// <summary>
		/// Setting ParentContext first lets AsZaltatoHelpdeskAccessory later build copies through the
		/// same context; the defaults and the new id are each applied only when asked for.
		/// </summary>
		public ZaltatoHelpdeskAccessory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId){
			ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}

		#endregion //Class constructors

		#region Class methods
		/// <summary>
		/// Gives text fields empty strings rather than null, stamps both dates with the same Now()
		/// source and marks the record active (state 1).
		/// </summary>
		public void SetDefaultValues() {
			dmxsoryCode = "";
			dmxsoryDescription = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}

		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		
		public ZaltatoHelpdeskAccessoryCopyRecordRequest CopyRecord()
		{
			return new ZaltatoHelpdeskAccessoryCopyRecordRequest(this);
		}

		public enum Fields
		{
			/// <summary>
			/// The value of the Accessory Code.
			/// [Field name: xscode]
			/// </summary>
			dmxsoryCode,
			/// <summary>
			/// The value of the Description.
			/// [Field name: xsdesc]
			/// </summary>
			dmxsoryDescription,
			/// <summary>
			/// The value of the Internal Record State.
			/// [Field name: state]
			/// </summary>
			RecordStatus,
		}
		public class ZaltatoHelpdeskAccessoryCopyRecordRequest
		{
			private ZaltatoHelpdeskAccessory ParentEntity { get; set; }
			private ZaltatoHelpdeskAccessory TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public ZaltatoHelpdeskAccessoryCopyRecordRequest(ZaltatoHelpdeskAccessory entity)
			{
				ParentEntity = entity;
			}

			/// <summary>
			/// Each call replaces any earlier include list rather than adding to it; the first
			/// field is appended after the params array, so the list is never empty once this is
			/// called.
			/// </summary>
			public ZaltatoHelpdeskAccessoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Like WithFields, a second call discards the earlier exclusions.
			/// </summary>
			public ZaltatoHelpdeskAccessoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
			
			/// <summary>
			/// Exclusion wins over inclusion: a field is copied only when it is not excluded and
			/// either no include list was given or it is listed. With no lists at all, code,
			/// description and state are all copied. The record id and both dates are never copied.
			/// </summary>
			public void Into(ZaltatoHelpdeskAccessory template)
			{
				if(!ExcludedFields.Contains(Fields.dmxsoryCode) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.dmxsoryCode))) template.dmxsoryCode = ParentEntity.dmxsoryCode;
				if(!ExcludedFields.Contains(Fields.dmxsoryDescription) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.dmxsoryDescription))) template.dmxsoryDescription = ParentEntity.dmxsoryDescription;
				if(!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
			}

			/// <summary>
			/// With a context the copy gets a fresh id but no defaults, so its dates stay unset;
			/// without one it is a bare instance with no id.
			/// </summary>
			public ZaltatoHelpdeskAccessory AsZaltatoHelpdeskAccessory()
			{
				ZaltatoHelpdeskAccessory val;
				if (ParentEntity.ParentContext != null)
					val = ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoHelpdeskAccessory(initialiseValues: false, initialiseRecordId:true);
				else
					val = new ZaltatoHelpdeskAccessory();
				Into(val);
				return val;
			}
		}
		#endregion //Class methods

		#region Class properties

		[Column("xscode")]
		[Display(Name = "Code")]
		public virtual string dmxsoryCode { get; set; }
		/// <summary>
		/// The value of the Accessory Code.
		/// [Field name: xscode]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmxsoryCode' instead.", true)]
		public virtual string _xscode { get; set; }

		[Column("xsdesc")]
		[Display(Name = "Description")]
		public virtual string dmxsoryDescription { get; set; }
		/// <summary>
		/// The value of the Description.
		/// [Field name: xsdesc]
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'dmxsoryDescription' instead.", true)]
		public virtual string _xsdesc { get; set; }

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
				// State 3 maps to Transaction, not Deleted.
				if (RecordStatus == deletedN)
				{
					return RecordStatusTypes.Transaction;
				}
				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted can be written; any other value, Transaction included,
			// leaves RecordStatus unchanged.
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
    // end of class ZaltatoHelpdeskAccessory

} // end of namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
