/*
 * Maps one row of the cbatse table to an Entity Framework entity. The row holds a stock reference,
 * batch and serial numbers, a warehouse and bin location, the supplier's lot and serial numbers, a
 * released-to-stock flag, two audit dates and a numeric state. A new record is usually built
 * through the constructor that takes a context, which can fill defaults and assign a fresh
 * RecordId. RecordStatusType translates the stored state to and from an enum. CopyRecord starts a
 * fluent request: WithFields and ExceptFields narrow which columns count, then Into or
 * AsStockBatchedSerial copies the chosen values onto another instance.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using DelegateDecompiler;

    /// <summary>
    /// The table name in this attribute, in GetTableName and in GetDatabaseTableName is the same
    /// literal and must stay identical. The attribute drives Entity Framework mapping, while the
    /// two methods return the name as a plain string at runtime.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("cbatse")]
    public class StockBatchedSerial : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base-class hook. It returns the same literal as the static
        /// GetDatabaseTableName, so code with or without an instance gets one name.
        /// </summary>
        public override System.String GetTableName()
        {
            return "cbatse";
        }

        public static System.String GetDatabaseTableName()
        {
            return "cbatse";
        }

        /// <summary>
        /// Leaves every property at its CLR default: null strings, DateTime.MinValue dates and
        /// state 0, which RecordStatusType reads as UnknownType. Entity Framework uses a
        /// parameterless constructor to materialise rows, and AsStockBatchedSerial falls back to it
        /// when the source has no context.
        /// </summary>
        public StockBatchedSerial()
            : base()
        {
        }

        /// <summary>
        /// The context is stored first because AsStockBatchedSerial later checks ParentContext to
        /// decide how a copy is built. The two flags are independent, so a caller can take defaults
        /// without an id, or an id without defaults.
        /// </summary>
        public StockBatchedSerial(CompanyDatabase parentContext, System.Boolean setDefaultValues, System.Boolean setRecordNewId)
            : base()
        {
            ParentContext = parentContext;

            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }


        /// <summary>
        /// Every string column becomes empty text rather than null. Both audit dates are stamped
        /// from the base class's Now(), and state 1 makes RecordStatusType read Active.
        /// ReleasedToStock is not assigned here, so a new record keeps false.
        /// </summary>
        public void SetDefaultValues()
        {
            StockReference = "";

            BatchNumber = "";

            SerialNumberValue = "";

            WarehouseReference = "";

            SuppliersLotNumber = "";

            SuppliersSerialNo = "";

            LocationBinNumber = "";

            RecordCreationDate = Now();

            RecordLastModifiedDate = Now();

            RecordStatus = 1;
        }


        /// <summary>
        /// RecordId is filled from the base class's NewId(). This is kept apart from
        /// SetDefaultValues so that either step can run alone.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// Each call returns a new request bound to this instance as the source. Nothing is read
        /// until Into or AsStockBatchedSerial runs, so changes made to this record before then are
        /// what get copied.
        /// </summary>
        public StockBatchedSerialCopyRecordRequest CopyRecord()
        {
            return new StockBatchedSerialCopyRecordRequest(this);
        }

	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_cnref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Stock Reference")]
        public virtual System.String StockReference { get; set; }

        /// <summary>
        /// The second Obsolete argument, true, turns any use of the raw column name into a build
        /// error that points to the mapped property. NotMapped keeps Entity Framework from treating
        /// it as a column. Every underscore-prefixed twin below follows this pattern.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'StockReference' instead.", true)]
        public virtual System.String _ca_cnref { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_cubref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Batch Number")]
        public virtual System.String BatchNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'BatchNumber' instead.", true)]
        public virtual System.String _ca_cubref { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_cusref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Serial Number")]
        public virtual System.String SerialNumberValue { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'SerialNumberValue' instead.", true)]
        public virtual System.String _ca_cusref { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_cwref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Warehouse Ref.")]
        public virtual System.String WarehouseReference { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'WarehouseReference' instead.", true)]
        public virtual System.String _ca_cwref { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_slotno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supplier's Lot No.")]
        public virtual System.String SuppliersLotNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'SuppliersLotNumber' instead.", true)]
        public virtual System.String _ca_slotno { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_suppsn")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Supplier's Serial No")]
        public virtual System.String SuppliersSerialNo { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'SuppliersSerialNo' instead.", true)]
        public virtual System.String _ca_suppsn { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_relsed")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Released To Stock")]
        public virtual System.Boolean ReleasedToStock { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'ReleasedToStock' instead.", true)]
        public virtual System.Boolean _ca_relsed { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("ca_loc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Location Bin No.")]
        public virtual System.String LocationBinNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'LocationBinNumber' instead.", true)]
        public virtual System.String _ca_loc { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        public virtual System.Int16 RecordStatus { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual System.Int16 _state { get; set; }
		


        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: state 2 returns Deleted and state 3 returns Transaction. Zero, from the
                // parameterless constructor, or any other number returns UnknownType.
                var RECORD_STATUS_ACTIVE = (Int16)1;
                var RECORD_STATUS_DELETED = (Int16)2;
                var RECORD_STATUS_TRANSACTION = (Int16)3;

                if (RecordStatus == RECORD_STATUS_ACTIVE)
                    return RecordStatusTypes.Active;
                if (RecordStatus == RECORD_STATUS_DELETED)
                    return RecordStatusTypes.Deleted;
                if (RecordStatus == RECORD_STATUS_TRANSACTION)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted write a value. Assigning Transaction or UnknownType
                // matches no case, so RecordStatus keeps its old number and a later read still
                // reports the old status.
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
        /// Helper class to allow partial copy of fields with strong (named only) parameters
        /// </summary>
        public class StockBatchedSerialCopyRecordRequest
        {
            /// <summary>
            /// The record whose values Into reads; the constructor sets it once.
            /// </summary>
            StockBatchedSerial ParentEntity { get; set; }

            StockBatchedSerial TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list means every Fields member is eligible. The initialisers keep
            /// both lists non-null, so Into can call Contains without a null check.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();

            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockBatchedSerialCopyRecordRequest(StockBatchedSerial entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The separate first parameter forces at least one field. The list is rebuilt from
            /// this call's arguments, so a second WithFields call replaces the first instead of
            /// adding to it. Order and duplicates do not affect Into. Example:
            /// WithFields(Fields.BatchNumber, Fields.WarehouseReference) limits copying to those
            /// two columns.
            /// </summary>
            public StockBatchedSerialCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Builds the exclusion list the same way, and a later call again replaces an earlier
            /// one. Exclusion is tested first in Into, so a field named in both lists is not
            /// copied.
            /// </summary>
            public StockBatchedSerialCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each guarded assignment copies one field when it is not excluded and either no
            /// include list was given or the field is on it. Example:
            /// ExceptFields(Fields.RecordStatus) on its own copies the other eight. RecordId and
            /// the two audit dates have no Fields member, so the target keeps its own values for
            /// them, as it does for any skipped field.
            /// </summary>
            public void Into(StockBatchedSerial template)
            {
	            if (!ExcludedFields.Contains(Fields.BatchNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchNumber)))
                    template.BatchNumber = ParentEntity.BatchNumber;
	            if (!ExcludedFields.Contains(Fields.LocationBinNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LocationBinNumber)))
                    template.LocationBinNumber = ParentEntity.LocationBinNumber;
	            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
	            if (!ExcludedFields.Contains(Fields.ReleasedToStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReleasedToStock)))
                    template.ReleasedToStock = ParentEntity.ReleasedToStock;
	            if (!ExcludedFields.Contains(Fields.SerialNumberValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SerialNumberValue)))
                    template.SerialNumberValue = ParentEntity.SerialNumberValue;
	            if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference)))
                    template.StockReference = ParentEntity.StockReference;
	            if (!ExcludedFields.Contains(Fields.SuppliersLotNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersLotNumber)))
                    template.SuppliersLotNumber = ParentEntity.SuppliersLotNumber;
	            if (!ExcludedFields.Contains(Fields.SuppliersSerialNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuppliersSerialNo)))
                    template.SuppliersSerialNo = ParentEntity.SuppliersSerialNo;
	            if (!ExcludedFields.Contains(Fields.WarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WarehouseReference)))
                    template.WarehouseReference = ParentEntity.WarehouseReference;
            }
			
            /// <summary>
            /// With no context on the source, the copy is a bare instance with no defaults or id,
            /// so skipped fields stay null, false or zero. Otherwise the CompanyDatabase factory
            /// builds the target, called with false and true. A ParentContext of any other type
            /// makes the cast throw InvalidCastException.
            /// </summary>
            public StockBatchedSerial AsStockBatchedSerial()
            {
                var template = ParentEntity.ParentContext == null ? new StockBatchedSerial() : ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockBatchedSerial(false, true);

                Into(template);
                return template;
            }
        }

        // Field Enum for Copying/Duplicating records
        public enum Fields : int 
        {
            /// <summary>
            /// Values are fixed explicitly, in alphabetical order from 0. Renumbering a member
            /// changes what any integer cast to Fields refers to.
            /// </summary>
            BatchNumber = 0,  // Treated as string in Copy
            LocationBinNumber = 1,  // Treated as string in Copy
            RecordStatus = 2,  // Treated as unknown in copy
            ReleasedToStock = 3,  // Treated as unknown in copy
            SerialNumberValue = 4,  // Treated as string in Copy
            StockReference = 5,  // Treated as string in Copy
            SuppliersLotNumber = 6,  // Treated as string in Copy
            SuppliersSerialNo = 7,  // Treated as string in Copy
            WarehouseReference = 8,  // Treated as string in Copy
        }
    }
}
