using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
   /// <summary>
   /// Entity for the search table, holding per-table, per-field column settings with list and
   /// result ordering and a ticked flag.
   /// </summary>
   [Table("search")]
    public class Search : CoreModelClass
    {
		//Implementation of 'GetTableName()'
		public override string GetTableName()
		{
			return "search";
		}

		public static string GetDatabaseTableName()
		{
			return "search";
		}


       //CONSTRUCTORS
		public Search() { }

		/// <summary>
		/// Defaults are applied before the new id when both flags are true; a record built with
		/// neither has null strings and status 0.
		/// </summary>
		public Search(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }
		public void SetDefaultValues() 
		{
			
			
			// Only the two strings, the stamps and the status get defaults; ListSeq, ResultSeq and
			// Ticked stay at 0 and false.
			TableName = "";
			
			
			FieldName = "";
			
			// Now() is called separately for each stamp, so the two may differ slightly.
			RecordCreationDate = this.Now();
			
			RecordLastModifiedDate = this.Now();
			
			// Status 1 reads back as RecordStatusTypes.Active.
			RecordStatus = 1;
			
		}

		public void SetNewRecordId() 
		{
			
			this.RecordId = NewId();
			
		}

        public SearchCopyRecordRequest CopyRecord()
        {
            return new SearchCopyRecordRequest(this);
        }

        #region PROPERTIES
#pragma warning disable CS3008
		/// <summary> table_name </summary>
		/// <value> Database field type 1 </value>
		[Column("table_name")]
		[Display(Name = "Table_name")]
		
		public virtual global::System.String TableName {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'TableName' </summary>
		[NotMapped, Obsolete("Use property 'TableName' instead.", true)]
		public virtual global::System.String _table_name {get; set;}
		
		
		/// <summary> list_seq </summary>
		/// <value> Database field type 7 </value>
        [global::System.ComponentModel.DataAnnotations.Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("list_seq")]
		[Display(Name = "List_seq")]
		
		public virtual global::System.Decimal ListSeq {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'ListSeq' </summary>
		[NotMapped, Obsolete("Use property 'ListSeq' instead.", true)]
		public virtual global::System.Decimal _list_seq {get; set;}
		
		
		/// <summary> field_name </summary>
		/// <value> Database field type 1 </value>
		[Column("field_name")]
		[Display(Name = "Field_name")]
		
		public virtual global::System.String FieldName {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'FieldName' </summary>
		[NotMapped, Obsolete("Use property 'FieldName' instead.", true)]
		public virtual global::System.String _field_name {get; set;}
		
		
		/// <summary> result_seq </summary>
		/// <value> Database field type 7 </value>
        [global::System.ComponentModel.DataAnnotations.Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
		[Column("result_seq")]
		[Display(Name = "Result_seq")]
		
		public virtual global::System.Decimal ResultSeq {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'ResultSeq' </summary>
		[NotMapped, Obsolete("Use property 'ResultSeq' instead.", true)]
		public virtual global::System.Decimal _result_seq {get; set;}
		
		
		/// <summary> ticked </summary>
		/// <value> Database field type 4 </value>
		[Column("ticked")]
		[Display(Name = "Ticked")]
		
		public virtual global::System.Boolean Ticked {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'Ticked' </summary>
		[NotMapped, Obsolete("Use property 'Ticked' instead.", true)]
		public virtual global::System.Boolean _ticked {get; set;}
		
		
		/// <summary> Standard Date/Time field [TABLENAME].rec_cdate </summary>
		/// <value> Database field type 10 </value>
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datecreated")]
		[Display(Name = "Date created")]
		
		public virtual global::System.DateTime RecordCreationDate {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordCreationDate' </summary>
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual global::System.DateTime _datecreated {get; set; }
		
		
		/// <summary> Standard Date/Time field [TABLENAME].datemodified </summary>
		/// <value> Database field type 10 </value>
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		
		public virtual global::System.DateTime RecordLastModifiedDate {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordLastModifiedDate' </summary>
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual global::System.DateTime _datemodified {get; set; }
		
		
		/// <summary> Active record flag &apos;N&apos;=Normal, &apos;D&apos; = delete [TABLENAME].state </summary>
		/// <value> Database field type 2 </value>
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		[Column("state")]
		[Display(Name = "State")]
		
		public virtual global::System.Int16 RecordStatus {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordStatus' </summary>
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual global::System.Int16  _state {get; set; }
		
		
		/// <summary>
		/// Stored values 1, 2 and 3 map to Active, Deleted and Transaction; anything else, such as
		/// 0 on an undefaulted record, is UnknownType.
		/// </summary>
		[NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;

                return RecordStatus == active
                    ? RecordStatusTypes.Active
                    : RecordStatus == deleted
                     ? RecordStatusTypes.Deleted
                     : RecordStatus == transaction
                     ? RecordStatusTypes.Transaction
                     : RecordStatusTypes.UnknownType;
            }
            // Setting Transaction or UnknownType is ignored and keeps the current RecordStatus.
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
		#pragma warning restore
        #endregion


		/// <summary>
		/// Copies selected fields of ParentEntity into another Search; RecordId, RecordCreationDate
		/// and RecordLastModifiedDate are never copied.
		/// </summary>
		public class SearchCopyRecordRequest
        {
            private Search ParentEntity { get; set; }

            private Search TemplateSalesAccount { get; set; }

            private List<Search.Fields> IncludedFields { get; set; } = new List<Search.Fields>();

            private List<Search.Fields> ExcludedFields { get; set; } = new List<Search.Fields>();

            public SearchCopyRecordRequest(Search entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call overwrites the include list; the required first argument ends up last in
            /// the list.
            /// </summary>
            public SearchCopyRecordRequest WithFields(Search.Fields field, params Search.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each call overwrites the exclude list; a field in both lists is not copied because
            /// the exclusion is checked first.
            /// </summary>
            public SearchCopyRecordRequest ExceptFields(Search.Fields field, params Search.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// A field is copied if not excluded and the include list is empty or names it, so with
            /// no lists all six fields are copied.
            /// </summary>
            public void Into(Search template)
			{
				
                if (!this.ExcludedFields.Contains(Search.Fields.FieldName)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.FieldName)))
                {
                    template.FieldName = this.ParentEntity.FieldName;
                }
				
                // ListSeq and ResultSeq are copied as-is; their range of -99 to 999 is only
                // enforced where validation runs.
                if (!this.ExcludedFields.Contains(Search.Fields.ListSeq)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.ListSeq)))
                {
                    template.ListSeq = this.ParentEntity.ListSeq;
                }
				
                if (!this.ExcludedFields.Contains(Search.Fields.RecordStatus)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.RecordStatus)))
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }
				
                if (!this.ExcludedFields.Contains(Search.Fields.ResultSeq)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.ResultSeq)))
                {
                    template.ResultSeq = this.ParentEntity.ResultSeq;
                }
				
                if (!this.ExcludedFields.Contains(Search.Fields.TableName)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.TableName)))
                {
                    template.TableName = this.ParentEntity.TableName;
                }
				
                if (!this.ExcludedFields.Contains(Search.Fields.Ticked)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Search.Fields.Ticked)))
                {
                    template.Ticked = this.ParentEntity.Ticked;
                }
				
			}

            /// <summary>
            /// A context-created record gets a new id but no defaults, so uncopied strings stay
            /// null; without a context the record gets no id at all.
            /// </summary>
            public Search AsSearch()
            {
                var newEntity = this.ParentEntity.ParentContext != null
                                ? ((SystemDatabase)this.ParentEntity.ParentContext).GetNewSearch(false, true)
                                : new Search();

                this.Into(newEntity);

                return newEntity;
            }
        }
        /// <summary>
        /// A list of properties that can be passed as parameters and combined.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member must have a matching block in Into to take part in copying.
            /// </summary>
            FieldName,
			ListSeq,
			RecordStatus,
			ResultSeq,
			TableName,
			Ticked,
		}
	}
}
