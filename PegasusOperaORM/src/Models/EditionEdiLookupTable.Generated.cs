/*
 * Maps one row of the "ltabl" table, exposing each column through a readable property and an
 * unmapped obsolete alias whose use is a compile error. A record is built either bare or with a
 * CompanyDatabase context that can also fill default values and a new id. A nested fluent request
 * copies chosen fields from this record onto another, using include and exclude lists.
 * RecordStatusType translates the numeric RecordStatus column to and from an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Resources;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
	using DelegateDecompiler;
	using Pegasus.Opera3SE.Data.OperaORM.Core;
	using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
	using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
	
	/// <summary>Edition EDI LOOK UP TABLES</summary>
	[Table("ltabl")]
	public class EditionEdiLookupTable : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
		/// <summary>
		/// Returns the same literal as the static GetDatabaseTableName and the Table attribute, so
		/// a table rename has to change all three together.
		/// </summary>
		public override string GetTableName()
        {
			return "ltabl";
		}

		public static string GetDatabaseTableName() 
		{
			return "ltabl";
		}

		public EditionEdiLookupTable()
		{
			
		}

		/// <summary>
		/// The context is stored before either step runs. With both flags false, only ParentContext
		/// is set and every column keeps its type default.
		/// </summary>
		public EditionEdiLookupTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			this.ParentContext = parentContext;
			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		#region Create Record

		
		/// <summary>
		/// Text columns become empty strings rather than null. Both record dates take the same
		/// Now() value. CreationDate and AmendmentDate stay null. Status 1 reads back through
		/// RecordStatusType as Active.
		/// </summary>
		public void SetDefaultValues()
		{
			TableName = "";
			TableDescription = "";
			CreationTime = "";
			CreationUser = "";
			AmendmentTime = "";
			AmendmentUser = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			RecordStatus = (short)1;
		}
		
		/// <summary>
		/// Only the inherited RecordId changes; the column values are left as they are.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		
		#endregion

		#region Copy Record

		/// <summary>
		/// Lists the columns the copy request can move. RecordId, RecordCreationDate and
		/// RecordLastModifiedDate are absent, so a copy never carries them over.
		/// </summary>
		public enum Fields
		{
			AmendmentDate,
			AmendmentTime,
			AmendmentUser,
			CreationDate,
			CreationTime,
			CreationUser,
			RecordStatus,
			TableDescription,
			TableName,
		}

		public EditionEdiLookupTableCopyRecordRequest CopyRecord()
		{
			return new EditionEdiLookupTableCopyRecordRequest(this);
		}

		

		public class EditionEdiLookupTableCopyRecordRequest
		{
			private EditionEdiLookupTable ParentEntity { get; set; }
			private EditionEdiLookupTable TemplateSalesAccount { get; set; }
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public EditionEdiLookupTableCopyRecordRequest(EditionEdiLookupTable entity)
			{
				ParentEntity = entity;				
			}

			/// <summary>
			/// Replaces any earlier include list instead of adding to it. The required first
			/// argument guarantees the list is non-empty, which turns the include filter on. For
			/// example, WithFields(TableName, TableDescription) stores [TableDescription,
			/// TableName].
			/// </summary>
			public EditionEdiLookupTableCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Like WithFields, this replaces the previous exclude list. An excluded field is never
			/// copied, even when it is also listed as included.
			/// </summary>
			public EditionEdiLookupTableCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;				
			}
			
			/// <summary>
			/// A field is copied when it is not excluded and either no include list was given or
			/// the field is in it. For example, with include [TableName, RecordStatus] and exclude
			/// [RecordStatus], only TableName is written. Every other field on the target keeps its
			/// current value.
			/// </summary>
			public void Into(EditionEdiLookupTable template)
			{
				if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
					template.AmendmentDate = ParentEntity.AmendmentDate;
				if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime)))
					template.AmendmentTime = ParentEntity.AmendmentTime;
				if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser)))
					template.AmendmentUser = ParentEntity.AmendmentUser;
				if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
					template.CreationDate = ParentEntity.CreationDate;
				if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime)))
					template.CreationTime = ParentEntity.CreationTime;
				if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser)))
					template.CreationUser = ParentEntity.CreationUser;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.TableDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableDescription)))
					template.TableDescription = ParentEntity.TableDescription;
				if (!ExcludedFields.Contains(Fields.TableName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TableName)))
					template.TableName = ParentEntity.TableName;
			}

			/// <summary>
			/// With a context, the target comes from the database's GetNewEditionEdiLookupTable
			/// factory. Without one, it comes from the parameterless constructor, so it receives no
			/// context, defaults or new id from this class before Into runs.
			/// </summary>
			public EditionEdiLookupTable AsEditionEdiLookupTable()
			{
				var template = (ParentEntity.ParentContext != null) ? (ParentEntity.ParentContext as CompanyDatabase).GetNewEditionEdiLookupTable(false, true) : new EditionEdiLookupTable();
				Into(template);
				return template;
			}
			
		}

		#endregion
		
		#region Record Properties

		/// <summary>
		/// Each column pairs a Column-mapped property with a NotMapped alias. The alias is marked
		/// Obsolete with error set to true, so any code that still uses the raw column name fails
		/// to compile.
		/// </summary>
		[Column("lb_table"), Display(Name = "Table Name")]
		public virtual System.String TableName { get; set; }

		[NotMapped, Obsolete("Use property 'TableName' instead.", true)]
		public virtual System.String _lb_table { get; set; }

		[Column("lb_desc"), Display(Name = "Table Description")]
		public virtual System.String TableDescription { get; set; }

		[NotMapped, Obsolete("Use property 'TableDescription' instead.", true)]
		public virtual System.String _lb_desc { get; set; }

		/// <summary>
		/// Nullable, unlike RecordCreationDate. SetDefaultValues leaves it null; only copying or
		/// explicit assignment fills it.
		/// </summary>
		[Column("sq_crdate"), Display(Name = "Creation Date")]
		public virtual System.DateTime? CreationDate { get; set; }

		[NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
		public virtual System.DateTime? _sq_crdate { get; set; }

		[Column("sq_crtime"), Display(Name = "Creation Time")]
		public virtual System.String CreationTime { get; set; }

		[NotMapped, Obsolete("Use property 'CreationTime' instead.", true)]
		public virtual System.String _sq_crtime { get; set; }

		[Column("sq_cruser"), Display(Name = "Creation User")]
		public virtual System.String CreationUser { get; set; }

		[NotMapped, Obsolete("Use property 'CreationUser' instead.", true)]
		public virtual System.String _sq_cruser { get; set; }

		[Column("sq_amdate"), Display(Name = "Amendment Date")]
		public virtual System.DateTime? AmendmentDate { get; set; }

		[NotMapped, Obsolete("Use property 'AmendmentDate' instead.", true)]
		public virtual System.DateTime? _sq_amdate { get; set; }

		[Column("sq_amtime"), Display(Name = "Amendment Time")]
		public virtual System.String AmendmentTime { get; set; }

		[NotMapped, Obsolete("Use property 'AmendmentTime' instead.", true)]
		public virtual System.String _sq_amtime { get; set; }

		[Column("sq_amuser"), Display(Name = "Amendment User")]
		public virtual System.String AmendmentUser { get; set; }

		[NotMapped, Obsolete("Use property 'AmendmentUser' instead.", true)]
		public virtual System.String _sq_amuser { get; set; }

		/// <summary>
		/// Non-nullable and marked OperaRequired. SetDefaultValues fills it from Now(), but a
		/// record built with the parameterless constructor keeps DateTime's default value.
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordCreationDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual System.DateTime _datecreated { get; set; }

		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual System.DateTime RecordLastModifiedDate { get; set; }

		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual System.DateTime _datemodified { get; set; }

		/// <summary>
		/// Holds the raw state number that RecordStatusType reads and writes.
		/// </summary>
		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual System.Int16 RecordStatus { get; set; }

		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual System.Int16 _state { get; set; }


        /// <summary>
        /// Marked NotMapped and Computed, so this value is derived on each access rather than
        /// stored in its own column.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short activeState = 1;
                short deletedState = 2;
                short transactionState = 3;
                // The values 1, 2 and 3 map to Active, Deleted and Transaction. Any other number
                // gives UnknownType; for example, 0 on a record from the parameterless constructor
                // reads as UnknownType.
                if (this.RecordStatus == activeState)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deletedState)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transactionState)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a number. Assigning Transaction or UnknownType
                // falls through the switch and leaves RecordStatus unchanged.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion
    }
}
