/*
 * Maps one row of the ccarr table to an Entity Framework entity describing a carrier. The row
 * holds a reference and name, four address lines, a post code, contact, telephone and fax numbers,
 * comments, two audit dates and a numeric state. It also exposes navigation collections of GRN and
 * RTV headers. Construction, defaulting and the state enum work as for the other stock models: the
 * context-taking constructor optionally fills defaults, then optionally assigns a RecordId.
 * CopyRecord returns a request whose WithFields and ExceptFields calls select columns before Into
 * or AsStockCarrier writes them onto another carrier.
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
    /// The table literal here must match both GetTableName and GetDatabaseTableName.
    /// DebuggerDisplay only changes how an instance appears in a debugger, showing its reference
    /// and name.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("ccarr")]
    [System.Diagnostics.DebuggerDisplay("StockCarrier [CarrierReference={CarrierReference}, CarrierName={CarrierName}]")]
    public class StockCarrier : CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the static method, so code with only an instance of the base
        /// class can still reach this table's name.
        /// </summary>
        public override System.String GetTableName()
        {
            return "ccarr";
        }

        public static System.String GetDatabaseTableName()
        {
            return "ccarr";
        }

        /// <summary>
        /// Used by Entity Framework when reading rows, and by AsStockCarrier when the source has no
        /// context. Strings stay null, dates stay DateTime.MinValue, the collections stay null and
        /// state stays 0, which reads as UnknownType.
        /// </summary>
        public StockCarrier()
            : base()
        {
        }

        /// <summary>
        /// ParentContext must be set before either flag is acted on, because later copies inspect
        /// it. Passing false for both flags gives a context-bound instance with the same empty
        /// values as the parameterless constructor.
        /// </summary>
        public StockCarrier(CompanyDatabase parentContext, System.Boolean setDefaultValues, System.Boolean setRecordNewId)
            : base()
        {
            ParentContext = parentContext;

            if (setDefaultValues == true)
                SetDefaultValues();

            if (setRecordNewId == true)
                SetNewRecordId();
        }


        /// <summary>
        /// All eleven text columns become empty strings, including the two marked OperaRequired.
        /// Whether empty text passes that check is decided by the attribute, not here. Both audit
        /// dates come from the base class's Now(), and state 1 maps to Active.
        /// </summary>
        public void SetDefaultValues()
        {
            CarrierReference = "";

            CarrierName = "";

            AddressLine1 = "";

            AddressLine2 = "";

            AddressLine3 = "";

            AddressLine4 = "";

            PostCode = "";

            Contact = "";

            TelephoneNumber = "";

            FaxNumber = "";

            Comments = "";

            RecordCreationDate = Now();

            RecordLastModifiedDate = Now();

            RecordStatus = 1;
        }


        /// <summary>
        /// Kept separate from SetDefaultValues; RecordId is filled from the base class's NewId()
        /// only when this is called.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// A fresh request is created on each call, with this carrier as its source. Values are
        /// read only when the request is applied, not at this point.
        /// </summary>
        public StockCarrierCopyRecordRequest CopyRecord()
        {
            return new StockCarrierCopyRecordRequest(this);
        }

	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_ref")]
        [OperaRequired(ErrorMessage = "Carrier Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Carrier Reference")]
        public virtual System.String CarrierReference { get; set; }

        /// <summary>
        /// Marking the raw-name twin as Obsolete with error set to true makes any reference to it
        /// fail to compile, and NotMapped stops Entity Framework from mapping it. The same applies
        /// to each underscore-prefixed property after it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'CarrierReference' instead.", true)]
        public virtual System.String _cc_ref { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_name")]
        [OperaRequired(ErrorMessage = "Carrier Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [System.ComponentModel.DataAnnotations.Display(Name = "Carrier Name")]
        public virtual System.String CarrierName { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'CarrierName' instead.", true)]
        public virtual System.String _cc_name { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_addr1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 1")]
        public virtual System.String AddressLine1 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual System.String _cc_addr1 { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_addr2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 2")]
        public virtual System.String AddressLine2 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual System.String _cc_addr2 { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_addr3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 3")]
        public virtual System.String AddressLine3 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual System.String _cc_addr3 { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_addr4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 4")]
        public virtual System.String AddressLine4 { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual System.String _cc_addr4 { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_pstcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Post Code")]
        public virtual System.String PostCode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'PostCode' instead.", true)]
        public virtual System.String _cc_pstcode { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_contact")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contact")]
        public virtual System.String Contact { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'Contact' instead.", true)]
        public virtual System.String _cc_contact { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_teleno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Telephone No.")]
        public virtual System.String TelephoneNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'TelephoneNumber' instead.", true)]
        public virtual System.String _cc_teleno { get; set; }
		
	    
        [System.ComponentModel.DataAnnotations.Schema.Column("cc_faxno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Fax No.")]
        public virtual System.String FaxNumber { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'FaxNumber' instead.", true)]
        public virtual System.String _cc_faxno { get; set; }
		
	    
        /// <summary>
        /// This property is stored in the column sq_memo, unlike the cc_ prefix on the other
        /// carrier columns. Raw SQL or column-name lookups must use that name.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Comments")]
        public virtual System.String Comments { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped, Obsolete("Use property 'Comments' instead.", true)]
        public virtual System.String _sq_memo { get; set; }
		
	    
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


        /// <summary>
        /// These navigation collections are virtual, so Entity Framework can lazy-load them through
        /// proxies when that is enabled. No constructor here creates them, so they can be null on a
        /// new instance, and the copy request never touches them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Collection of G.R.N. Headers")]
        public virtual System.Collections.Generic.ICollection<StockGRNHeader> StockGRNHeaders { get; set; }	
	
        [System.ComponentModel.DataAnnotations.Display(Name = "Collection of R.T.V. Headers")]
        public virtual System.Collections.Generic.ICollection<StockRTVHeader> StockRTVHeaders { get; set; }	
	
		


        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Example: a stored 1 yields Active and a stored 3 yields Transaction. A 0 from a
                // bare instance, or a value such as 7, falls through to UnknownType.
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
                // Only two cases write a value. Setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so reading RecordStatusType straight back still returns
                // the previous status.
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
        public class StockCarrierCopyRecordRequest
        {
            /// <summary>
            /// The source carrier, fixed by the constructor; Into reads every copied value from it.
            /// </summary>
            StockCarrier ParentEntity { get; set; }

            StockCarrier TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty and non-null. An empty IncludedFields means no include
            /// filter, so every Fields member is eligible unless it is excluded.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();

            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockCarrierCopyRecordRequest(StockCarrier entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// The required first argument guarantees a non-empty list. The list is rebuilt each
            /// call, so WithFields(Fields.CarrierName) followed by WithFields(Fields.PostCode)
            /// copies only PostCode. Example: WithFields(Fields.AddressLine1, Fields.PostCode)
            /// copies just those two.
            /// </summary>
            public StockCarrierCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Works like WithFields for the exclusion list, and a repeated call overwrites the
            /// earlier one. Into tests exclusion before inclusion, so excluding a field always wins
            /// even if it is also included.
            /// </summary>
            public StockCarrierCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Twelve guarded assignments, one per Fields member, each copying when the field is
            /// not excluded and there is no include list or the field is on it. Example: with no
            /// calls made, all eleven text fields and RecordStatus are copied. RecordId, the audit
            /// dates and the header collections are outside Fields, so the target keeps its own
            /// values for them and for any skipped field.
            /// </summary>
            public void Into(StockCarrier template)
            {
	            if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
                    template.AddressLine1 = ParentEntity.AddressLine1;
	            if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
                    template.AddressLine2 = ParentEntity.AddressLine2;
	            if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
                    template.AddressLine3 = ParentEntity.AddressLine3;
	            if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
                    template.AddressLine4 = ParentEntity.AddressLine4;
	            if (!ExcludedFields.Contains(Fields.CarrierName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarrierName)))
                    template.CarrierName = ParentEntity.CarrierName;
	            if (!ExcludedFields.Contains(Fields.CarrierReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarrierReference)))
                    template.CarrierReference = ParentEntity.CarrierReference;
	            if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;
	            if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact)))
                    template.Contact = ParentEntity.Contact;
	            if (!ExcludedFields.Contains(Fields.FaxNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FaxNumber)))
                    template.FaxNumber = ParentEntity.FaxNumber;
	            if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
                    template.PostCode = ParentEntity.PostCode;
	            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
	            if (!ExcludedFields.Contains(Fields.TelephoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TelephoneNumber)))
                    template.TelephoneNumber = ParentEntity.TelephoneNumber;
            }
			
            /// <summary>
            /// A context on the source routes creation through the CompanyDatabase factory with
            /// flags false and true. Without one, a bare StockCarrier is used, so fields left out
            /// of the copy remain null or zero. The cast throws InvalidCastException if
            /// ParentContext is some other type.
            /// </summary>
            public StockCarrier AsStockCarrier()
            {
                var template = ParentEntity.ParentContext == null ? new StockCarrier() : ((CompanyDatabase)ParentEntity.ParentContext).GetNewStockCarrier(false, true);

                Into(template);
                return template;
            }
        }

        // Field Enum for Copying/Duplicating records
        public enum Fields : int 
        {
            /// <summary>
            /// Members are numbered explicitly from 0 in alphabetical order; changing a number
            /// changes which member an integer cast to Fields names.
            /// </summary>
            AddressLine1 = 0,  // Treated as string in Copy
            AddressLine2 = 1,  // Treated as string in Copy
            AddressLine3 = 2,  // Treated as string in Copy
            AddressLine4 = 3,  // Treated as string in Copy
            CarrierName = 4,  // Treated as string in Copy
            CarrierReference = 5,  // Treated as string in Copy
            Comments = 6,  // Treated as string in Copy
            Contact = 7,  // Treated as string in Copy
            FaxNumber = 8,  // Treated as string in Copy
            PostCode = 9,  // Treated as string in Copy
            RecordStatus = 10,  // Treated as unknown in copy
            TelephoneNumber = 11,  // Treated as string in Copy
        }
    }
}
