/*
 * Maps one row of the dmhelpeq table, which links a helpdesk id, an equipment id and a component
 * id, and holds an item number, service kit text and a numeric state. The constructors can fill in
 * defaults and then a new RecordId. CopyRecord starts a fluent request that copies chosen Fields
 * members into another instance. RecordStatusType converts the stored short state to and from
 * RecordStatusTypes. The class has no navigation properties and no PreSave override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	[Table("dmhelpeq")]
	public class ZaltatoHelpdeskEquipmentLink : CoreModelClass
	{
		/// <summary>
		/// GetTableName and the static GetDatabaseTableName return the same name as the Table
		/// attribute, so all three must change together.
		/// </summary>
		public override string GetTableName()
		{
			return "dmhelpeq";
		}
	
		public static string GetDatabaseTableName()
		{
			return "dmhelpeq";
		}
		public ZaltatoHelpdeskEquipmentLink() {}
		
		/// <summary>
		/// With both flags set, SetDefaultValues runs before SetNewRecordId, so dmhelpeqItem gets a
		/// JxNewId value and RecordId gets a NewId value.
		/// </summary>
		public ZaltatoHelpdeskEquipmentLink(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			
			if (setDefaultValues)
				SetDefaultValues();
			
			if (setRecordNewId)
				SetNewRecordId();
		}
		
		/// <summary>
		/// JxNewId goes into dmhelpeqItem here, not into RecordId. The helpdesk, equipment and
		/// component ids stay 0, ServiceKitRequired becomes an empty string, both record dates get
		/// Now(), and state 1 reads as Active.
		/// </summary>
		public void SetDefaultValues() {
			dmhelpeqItem = JxNewId();
			ServiceKitRequired = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = 1;
		}
		
		/// <summary>
		/// RecordId is assigned only here, so a record built with setRecordNewId false keeps its
		/// existing RecordId.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		
		/// <summary>
		/// Start a copy of this record
		/// </summary>
		public ZaltatoHelpdeskEquipmentLinkCopyRecordRequest CopyRecord()
		{
			return new ZaltatoHelpdeskEquipmentLinkCopyRecordRequest(this);
		}
		
		public class ZaltatoHelpdeskEquipmentLinkCopyRecordRequest
		{
			private ZaltatoHelpdeskEquipmentLink ParentEntity { get; set; }

			private ZaltatoHelpdeskEquipmentLink TemplateSalesAccount { get; set; }
			
			/// <summary>
			/// Selected fields to include when copying
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			
			/// <summary>
			/// Selected fields to exclude when copying
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			
			/// <summary>
			/// Copy record constructor
			/// </summary>
			public ZaltatoHelpdeskEquipmentLinkCopyRecordRequest(ZaltatoHelpdeskEquipmentLink entity)
			{
				ParentEntity = entity;
			}
			
			/// <summary>
			/// Specify the fields to include when copying from the source
			/// </summary>
			/// <returns></returns>
			public ZaltatoHelpdeskEquipmentLinkCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier include list rather than adding to it. The required first
				// argument means this call always leaves at least one field in the list.
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				
				return this;
			}
			
			/// <summary>
			/// Specify the fields to exclude when copying from the source
			/// </summary>
			/// <returns></returns>
			public ZaltatoHelpdeskEquipmentLinkCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Replaces any earlier exclusion list. Into checks exclusions first, so a field
				// named both here and in WithFields is not copied.
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				
				return this;
			}
			
			/// <summary>
			/// Copy record into the destination argument and handle the execution of the actual copy
			/// </summary>
			public void Into(ZaltatoHelpdeskEquipmentLink template)
			{
				// A field is copied when it is not excluded and either no include list was given
				// or the list names it. Because dmhelpeqItem is a Fields member, a copy with no
				// filters writes the source's item number over the target's;
				// ExceptFields(Fields.dmhelpeqItem) keeps the target's own. RecordId and both
				// record dates are never copied.
				if (!ExcludedFields.Contains(Fields.ComponentId) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ComponentId)))
					template.ComponentId = ParentEntity.ComponentId;

				if (!ExcludedFields.Contains(Fields.dmhelpeqEquipmentId) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.dmhelpeqEquipmentId)))
					template.dmhelpeqEquipmentId = ParentEntity.dmhelpeqEquipmentId;

				if (!ExcludedFields.Contains(Fields.dmhelpeqHelpdeskId) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.dmhelpeqHelpdeskId)))
					template.dmhelpeqHelpdeskId = ParentEntity.dmhelpeqHelpdeskId;

				if (!ExcludedFields.Contains(Fields.dmhelpeqItem) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.dmhelpeqItem)))
					template.dmhelpeqItem = ParentEntity.dmhelpeqItem;

				if (!ExcludedFields.Contains(Fields.RecordStatus) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.ServiceKitRequired) && (!IncludedFields.Any() || IncludedFields.Contains(Fields.ServiceKitRequired)))
					template.ServiceKitRequired = ParentEntity.ServiceKitRequired;

			}
			
			public ZaltatoHelpdeskEquipmentLink AsZaltatoHelpdeskEquipmentLink()
			{
				// With no parent context the target is a bare instance with no defaults applied;
				// otherwise the context supplies it. Into then overwrites only the selected
				// fields.
				var _shdmhelpdeskequipmentlink = (ParentEntity.ParentContext == null) ? new ZaltatoHelpdeskEquipmentLink() : ((CompanyDatabase)ParentEntity.ParentContext).GetNewZaltatoHelpdeskEquipmentLink(false, true);
				Into(_shdmhelpdeskequipmentlink);					
				
				return _shdmhelpdeskequipmentlink;
			}
		}
		
		/// <summary>
		/// Item
		/// </summary>
		[Column("helpeqid"), Display(Name = "Item")]
		public virtual int dmhelpeqItem { get; set; }
		/// <summary>
		/// Each of these NotMapped aliases carries an error-level Obsolete attribute, so code that
		/// uses the raw column name fails to compile; they are not stored in the table.
		/// </summary>
		[NotMapped][Obsolete("Use property 'dmhelpeqItem' instead.", true)]
		public virtual int _helpeqid { get; set; } 

		/// <summary>
		/// Helpdesk ID
		/// </summary>
		[Column("helpid"), Display(Name = "Helpdesk ID")]
		public virtual int dmhelpeqHelpdeskId { get; set; }
		[NotMapped][Obsolete("Use property 'dmhelpeqHelpdeskId' instead.", true)]
		public virtual int _helpid { get; set; } 

		/// <summary>
		/// Equipment ID
		/// </summary>
		[Column("eregid"), Display(Name = "Equipment ID")]
		public virtual int dmhelpeqEquipmentId { get; set; }
		[NotMapped][Obsolete("Use property 'dmhelpeqEquipmentId' instead.", true)]
		public virtual int _eregid { get; set; } 

		/// <summary>
		/// Component ID
		/// </summary>
		[Column("estrucid"), Display(Name = "Component ID")]
		public virtual int ComponentId { get; set; }
		[NotMapped][Obsolete("Use property 'ComponentId' instead.", true)]
		public virtual int _estrucid { get; set; } 

		/// <summary>
		/// Service Kit Required
		/// </summary>
		[Column("servicekit"), Display(Name = "Service Kit Required")]
		public virtual string ServiceKitRequired { get; set; }
		[NotMapped][Obsolete("Use property 'ServiceKitRequired' instead.", true)]
		public virtual string _servicekit { get; set; } 

		/// <summary>
		/// Date created
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped][Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; } 

		/// <summary>
		/// Date modified
		/// </summary>
		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped][Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; } 

		/// <summary>
		/// State
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped][Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; } 

        // Table Relationships (Active, Virtual, and Computed)

		[NotMapped][Computed]
		public RecordStatusTypes RecordStatusType 
		{ 
			get
			{
				// Stored codes are 1 Active, 2 Deleted and 3 Transaction; any other value, such as
				// 0, reads as UnknownType.
				short recordactive = 1;
				short recorddeleted = 2;
				short recordtransaction = 3;
				
				if (RecordStatus                    == recordactive) 
					return RecordStatusTypes.Active;
				else if (RecordStatus               == recorddeleted) 
					return RecordStatusTypes.Deleted;
				else if (RecordStatus               == recordtransaction) 
					return RecordStatusTypes.Transaction;
				
				return RecordStatusTypes.UnknownType;
			}
			set
			{
				// Only Active and Deleted are written; assigning any other RecordStatusTypes value
				// leaves RecordStatus unchanged.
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

		/// <summary>
		/// Lists the columns the copy request can select. Each member has a matching branch in
		/// Into, so a member added here needs a branch there as well.
		/// </summary>
		public enum Fields
		{
			ComponentId,
			dmhelpeqEquipmentId,
			dmhelpeqHelpdeskId,
			dmhelpeqItem,
			RecordStatus,
			ServiceKitRequired,
		}

	}
}
