using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    
    /// <summary>
    /// Object representing entity in the Pegasus Opera III SQL Database
    /// </summary>
    [Table("wsspt")]
    [DebuggerDisplay("PayrollSspTable [SspNumber={SspNumber}]")]
    public class PayrollSspTable : CoreModelClass
    {
        /// <summary>
        /// This Function gets the database TableName For this class
        /// </summary>
        public override string GetTableName()
        {
            // Must match the Table attribute and GetDatabaseTableName, as all three name the same
            // table.
            return "wsspt";
        }

        /// <summary>
        /// This function allows for static discovery of the table name for this class
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "wsspt";
        }

        /// <summary>
        /// This function constructs a new instance of the PayrollSspTable class
        /// </summary>
        public PayrollSspTable() : base() { }

        /// <summary>
        /// This function constructs a new instance of the PayrollSspTable class
        /// </summary>
        public PayrollSspTable(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is set before defaults and id so that a later copy through
            // AsPayrollSspTable can create the new record via this context.
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// This function initialises the PayrollSspTable instance record using predefined values
        /// </summary>
        public void SetDefaultValues()
        {
            // Both dates are set from separate Now calls, so they may differ slightly. The state
            // of 1 reads as Active through RecordStatusType.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// This function assigns this record a new Id
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        /// <summary>
        /// This Function defines the conditions for making a copy of a instance of the class
        /// </summary>
        public PayrollSspTableCopyRecordRequest CopyRecord()
        {
            return new PayrollSspTableCopyRecordRequest(this);
        }

        /// <summary>
        /// Request Copy Record for PayrollSspTable
        /// </summary>
        public class PayrollSspTableCopyRecordRequest
        {
            /// <summary>
            /// The parent entity to be copied
            /// </summary>
            private PayrollSspTable ParentEntity { get; set; }

            /// <summary>
            /// The template entity to copy the fields to
            /// </summary>
            private PayrollSspTable TemplateSalesAccount { get; set; }

            /// <summary>
            /// The fields included into the copy
            /// </summary>
            private List<PayrollSspTable.Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The fields excluded from the copy
            /// </summary>
            private List<PayrollSspTable.Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Construct a new Copy Record Request
            /// </summary>
            public PayrollSspTableCopyRecordRequest(PayrollSspTable entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Add the fields to be included in the copy
            /// </summary>
            public PayrollSspTableCopyRecordRequest WithFields(PayrollSspTable.Fields field, params PayrollSspTable.Fields[] fields)
            {
                // Each call replaces the include list rather than adding to it, so only the fields
                // from the last WithFields call apply. The first field is appended after the rest,
                // so the list is never empty once this has been called.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Add the fields to be excluded from the copy
            /// </summary>
            public PayrollSspTableCopyRecordRequest ExceptFields(PayrollSspTable.Fields field, params PayrollSspTable.Fields[] fields)
            {
                // Each call replaces the exclude list rather than adding to it, so chained
                // ExceptFields calls keep only the last set of fields.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy the fields to a new class instance
            /// </summary>
            public void Into(PayrollSspTable template)
            {
           		// A field is copied unless it is excluded; when the include list is empty every
           		// field counts as included. A field named in both lists is not copied, because
           		// exclusion is checked first. Only these four data fields are copied; the record
           		// id and the creation and change dates on the target are left as they are.
           		if (!this.ExcludedFields.Contains(PayrollSspTable.Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSspTable.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
           		if (!this.ExcludedFields.Contains(PayrollSspTable.Fields.SspNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSspTable.Fields.SspNumber))) template.SspNumber = ParentEntity.SspNumber;
           		if (!this.ExcludedFields.Contains(PayrollSspTable.Fields.SspRange) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSspTable.Fields.SspRange))) template.SspRange = ParentEntity.SspRange;
           		if (!this.ExcludedFields.Contains(PayrollSspTable.Fields.SspRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(PayrollSspTable.Fields.SspRate))) template.SspRate = ParentEntity.SspRate;
            }

            /// <summary>
            /// Returns a new PayrollSspTable class with the copy request
            /// </summary>
            public PayrollSspTable AsPayrollSspTable()
            {
                // With a context the new record is built through it with no defaults and a fresh
                // id, so its dates and state come only from the copied fields. Without a context
                // the parameterless constructor is used, and the new record gets no new id here.
                var newEntity = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollSspTable(false, true) : new PayrollSspTable();
                Into(newEntity);
                return newEntity;
            }
        }

        /// <summary>
        /// Enumerations representing the fields of the PayrollSspTable class
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Lists only the fields that CopyRecord can copy; the record id and the two dates are
            /// not listed, so they can never be chosen in WithFields or ExceptFields.
            /// </summary>
            RecordStatus,
            SspNumber,
            SspRange,
            SspRate
        }
    
		// Fields
		/// <summary>Field name: ws_number</summary>
		[Column("ws_number")]
		[Display(Name = "SSP Number")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SspNumber { get; set; }

		/// <summary>Field name: ws_number</summary>
		[NotMapped]
		[Obsolete("Use property 'SspNumber' instead.", true)]
		public virtual decimal _ws_number { get; set; }

		/// <summary>Field name: ws_ssprt</summary>
		[Column("ws_ssprt")]
		[Display(Name = "SSP Rate")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SspRate { get; set; }

		/// <summary>Field name: ws_ssprt</summary>
		[NotMapped]
		[Obsolete("Use property 'SspRate' instead.", true)]
		public virtual decimal _ws_ssprt { get; set; }

		/// <summary>Field name: ws_ssprg</summary>
		[Column("ws_ssprg")]
		[Display(Name = "SSP Range")]
		[Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SspRange { get; set; }

		/// <summary>Field name: ws_ssprg</summary>
		[NotMapped]
		[Obsolete("Use property 'SspRange' instead.", true)]
		public virtual decimal _ws_ssprg { get; set; }
    
		// Record Control Class
		/// <summary>Field name: datecreated</summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date created must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Hidden from mapping and marked obsolete with error set to true, so any use of this name
		/// fails to compile and callers must use RecordCreationDate.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }


		/// <summary>Field name: datemodified</summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "Date modified must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Fails to compile if used; RecordLastModifiedDate is the mapped property.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }


		/// <summary>Field name: state</summary>
		[Column("state")]
		[Display(Name = "State")]
		[Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequired(ErrorMessage = "State must be specified", DataType = Pegasus.Opera3SE.Data.OperaORM.Core.OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Fails to compile if used; RecordStatus is the mapped property.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Derived from RecordStatus and not stored as its own column; the getter and setter
		/// translate between the stored small integer and the enum.
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				const short RECORD_STATUS_ACTIVE = 1;	
				const short RECORD_STATUS_DELETED = 2;	
				const short RECORD_STATUS_TRANSACTION = 3;	

				// Any stored value other than 1, 2 or 3, including 0 on a record built without
				// defaults, reads back as UnknownType.
				if (RecordStatus == RECORD_STATUS_ACTIVE) return RecordStatusTypes.Active;
				else if (RecordStatus == RECORD_STATUS_DELETED) return RecordStatusTypes.Deleted;
				else if (RecordStatus == RECORD_STATUS_TRANSACTION) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;
			}

			set 
			{

				// Only Active and Deleted change the stored value; assigning Transaction or
				// UnknownType leaves RecordStatus unchanged, so a read after such a set may not
				// return the value that was set.
				switch (value)
				{
					case RecordStatusTypes.Active: RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: RecordStatus = 2; break;
				}
			}
		}

	}
}
