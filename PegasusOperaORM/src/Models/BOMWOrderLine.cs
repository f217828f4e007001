/*
 * Maps rows of the cline table to an entity with typed, validated properties, and lets one line be
 * copied field by field onto another. Each mapped property carries its column name and, for
 * decimal columns, a permitted range, and each has a twin named after the column that cannot be
 * compiled against. A line is built either bare or through the constructor that stores the context
 * and can fill defaults and a new RecordId. CopyRecord returns a request that holds the source
 * line and optional include or exclude lists; Into writes the chosen values onto a target, and
 * AsBOMWOrderLine creates that target first. Computed properties turn RecordStatus and
 * SubAssemblyFlag into enums and display text.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// BOMWOrderLine: Entity class for the BOMWOrderLine records held within the cline table
	/// </summary>
    [Table("cline")]
    [DebuggerDisplay("BOMWOrderLine [WorksOrderReference={WorksOrderReference}, StockReference={StockReference}, Description={Description}]")]
    public class BOMWOrderLine : CoreModelClass
    {
		/// <summary>
		/// Both methods return the same literal as the Table attribute above, so renaming the table
		/// means changing all three places.
		/// </summary>
		public override string GetTableName() { return "cline"; }
		public static string GetDatabaseTableName() { return "cline"; }
  	
		/// <summary>
		/// Default parameterless constructor
		/// </summary>
        public BOMWOrderLine() 
		{ }
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentContext">The parent context for which to use as the source of Entities from related entities</param>
		/// <param name="setDefaultValues">True if the string fields should be set to empty strings, the record dates to now and the state to active</param>
		/// <param name="setRecordNewId">True if the RecordId value should be update with a new Guid value on construction</param>

        public BOMWOrderLine(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) 
		{
			// The context is stored before anything else; AsBOMWOrderLine later checks it to
			// decide whether copies are created through the context or through the bare
			// constructor.
			ParentContext = parentContext;
			// The two flags act independently, so passing false for both only stores the context
			// and leaves every property untouched.
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();

		}
		/// <summary>
		/// Method that will set the default values for the columns
		/// </summary>
        public void SetDefaultValues()
        {
            // Every string column listed here gets an empty string. This lets SubAssemblyFlagEnum
            // and SubAssemblyFlagDisplayText call Trim without meeting null, and an empty
            // SubAssemblyFlag reads back as the fixed case. Decimal, bool and nullable date
            // columns are not touched here.
            WorksOrderReference = "";
            AssemblyReference = "";
            StockReference = "";
            Description = "";
            ExtendedDescription = "";
            IntendedWarehouseReference = "";
            Reference = "";
            ComponentReference = "";
            ComponentLevel = "";
            // An empty SubAssemblyFlag is the value that SubAssemblyFlagEnum reports as Fixed and
            // SubAssemblyFlagDisplayText reports as "fixed".
            SubAssemblyFlag = "";
            UserLastAmended = "";
            Comments = "";
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmendment = "";
            WorksOrderAssembly = "";
            // Both required record dates and the required state are filled here, so a line built
            // with setDefaultValues true passes the OperaRequired checks. RecordStatus 1 reads
            // back as Active through RecordStatusType. DateCreated and DateLastAmendment are
            // separate columns and stay null.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }
		/// <summary>
		/// Method that will set the default value for the RecordId Column, this is used for tables that do not have internal Ids and the RecordId column is used as the Primary Key for the table
		/// </summary>
		public void SetNewRecordId()
        {
            // Each call assigns a fresh value and overwrites any RecordId the entity already had.
            // Into never copies RecordId, so a copy keeps whatever identity it was given here.
            RecordId = NewId();
        }
		
		#region CopyRecord Functionality
		
		    /// <summary>
			/// Method that will define which record to copy as a template.<br />
			/// Use .WithFields to restrict which fields are copied from the source record into the destination record.<br />
			/// Use .ExceptFields to omit which fields are copied from the source record into the destination record.<br />
			/// Using .WithFields and .ExceptFields for a single copy request is not supported.
			/// </summary>
			public BOMWOrderLineCopyRecordRequest CopyRecord()
			{
				// Each call returns a new request with empty include and exclude lists, so
				// settings never carry over from one copy to the next. The request keeps a
				// reference to this entity, and values are read when Into runs, not when
				// CopyRecord is called.
				return new BOMWOrderLineCopyRecordRequest(this);
			}
			
			/// <summary>
			/// Object providing the functionality to copy an entity into an existing destination entity.<br />
			/// Use WithFields to restrict which fields are copied from the source record into the destination record.<br />
			/// Use ExceptFields to omit which fields are copied from the source record into the destination record.<br />
			/// Using WithFields and ExceptFields for a single copy request is not supported.
			/// </summary>
			public class BOMWOrderLineCopyRecordRequest
			{
				/// <summary>
				/// The source entity whose property values Into reads.
				/// </summary>
				private BOMWOrderLine ParentEntity { get; set; }
				
				/// <summary>
				/// An empty list means no restriction: every field not in ExcludedFields is copied.
				/// A non-empty list limits copying to its members.
				/// </summary>
				private List<Fields> IncludedFields { get; set; } = new List<Fields>();
				/// <summary>
				/// Into tests this list first, so a field present in both lists is not copied.
				/// </summary>
				private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
		
				public BOMWOrderLineCopyRecordRequest(BOMWOrderLine entity)
				{
					ParentEntity = entity;
				}

				/// <summary>
				/// Use .WithFields to restrict which fields are copied from the source record into the destination record.<br />
				/// Using .WithFields and .ExceptFields for a single copy request is not supported.
				/// </summary>
				public BOMWOrderLineCopyRecordRequest WithFields(Fields field, params Fields[] fields)
				{
					// The required first argument means the list can never end up empty through
					// this method. Each call replaces the earlier WithFields choice instead of
					// adding to it: WithFields(Price, Value, Comments) leaves the list holding
					// Value, Comments and then Price. The order does not matter, because Into only
					// tests membership.
					IncludedFields = fields.ToList();
					IncludedFields.Add(field);
					return this;
				}
				
				/// <summary>
				/// Use .ExceptFields to omit which fields are copied from the source record into the destination record.<br />
				/// Using .WithFields and .ExceptFields for a single copy request is not supported.
				/// </summary>
				public BOMWOrderLineCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
				{
					// Like WithFields, each call replaces the previous exclusion list. For
					// example, ExceptFields(Comments) followed by ExceptFields(Price) excludes
					// only Price.
					ExcludedFields = fields.ToList();
					ExcludedFields.Add(field);
					return this;
				}

				/// <summary>
				/// Method that will apply the copy of an existing entity into an existing entity provided
				/// Use WithFields to restrict which fields are copied from the source record into the destination record.<br />
				/// Use ExceptFields to omit which fields are copied from the source record into the destination record.<br />
				/// Using WithFields and ExceptFields for a single copy request is not supported.
				/// </summary>
				public void Into(BOMWOrderLine template)
				{
					// Each line copies one property when that field is not excluded and either the
					// include list is empty or it contains the field. ExceptFields(Price) skips
					// only Price, and WithFields(Price) copies only Price. Using both with Price
					// copies nothing. RecordId, RecordCreationDate, RecordLastModifiedDate and the
					// navigation properties have no Fields member, so the target always keeps its
					// own values for them.
					if (!ExcludedFields.Contains(Fields.AssemblyMinimum) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssemblyMinimum))) template.AssemblyMinimum = ParentEntity.AssemblyMinimum;
					if (!ExcludedFields.Contains(Fields.AssemblyReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssemblyReference))) template.AssemblyReference = ParentEntity.AssemblyReference;
					if (!ExcludedFields.Contains(Fields.AssemblyStructureReferenceNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AssemblyStructureReferenceNumber))) template.AssemblyStructureReferenceNumber = ParentEntity.AssemblyStructureReferenceNumber;
					if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
					if (!ExcludedFields.Contains(Fields.ComponentLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentLevel))) template.ComponentLevel = ParentEntity.ComponentLevel;
					if (!ExcludedFields.Contains(Fields.ComponentQuantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentQuantity))) template.ComponentQuantity = ParentEntity.ComponentQuantity;
					if (!ExcludedFields.Contains(Fields.ComponentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentReference))) template.ComponentReference = ParentEntity.ComponentReference;
					if (!ExcludedFields.Contains(Fields.ComponentWipValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ComponentWipValue))) template.ComponentWipValue = ParentEntity.ComponentWipValue;
					// DateCreated and DateLastAmendment are copied like any other column. This is
					// separate from the RecordCreationDate and RecordLastModifiedDate pair, which
					// stays with the target.
					if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
					if (!ExcludedFields.Contains(Fields.DateIssued) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateIssued))) template.DateIssued = ParentEntity.DateIssued;
					if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
					if (!ExcludedFields.Contains(Fields.DateRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRequired))) template.DateRequired = ParentEntity.DateRequired;
					if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
					if (!ExcludedFields.Contains(Fields.DisplayLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DisplayLine))) template.DisplayLine = ParentEntity.DisplayLine;
					if (!ExcludedFields.Contains(Fields.ExtendedDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtendedDescription))) template.ExtendedDescription = ParentEntity.ExtendedDescription;
					if (!ExcludedFields.Contains(Fields.IntendedWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouseReference))) template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;
					if (!ExcludedFields.Contains(Fields.LabourItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LabourItem))) template.LabourItem = ParentEntity.LabourItem;
					if (!ExcludedFields.Contains(Fields.NotUsed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotUsed))) template.NotUsed = ParentEntity.NotUsed;
					if (!ExcludedFields.Contains(Fields.PhantomFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PhantomFlag))) template.PhantomFlag = ParentEntity.PhantomFlag;
					if (!ExcludedFields.Contains(Fields.Price) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Price))) template.Price = ParentEntity.Price;
					if (!ExcludedFields.Contains(Fields.QuantityAllocated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityAllocated))) template.QuantityAllocated = ParentEntity.QuantityAllocated;
					if (!ExcludedFields.Contains(Fields.QuantityCompleted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityCompleted))) template.QuantityCompleted = ParentEntity.QuantityCompleted;
					if (!ExcludedFields.Contains(Fields.QuantityFromStock) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityFromStock))) template.QuantityFromStock = ParentEntity.QuantityFromStock;
					if (!ExcludedFields.Contains(Fields.QuantityRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityRequired))) template.QuantityRequired = ParentEntity.QuantityRequired;
					if (!ExcludedFields.Contains(Fields.QuantityToMake) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityToMake))) template.QuantityToMake = ParentEntity.QuantityToMake;
					if (!ExcludedFields.Contains(Fields.QuantityToProcess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityToProcess))) template.QuantityToProcess = ParentEntity.QuantityToProcess;
					if (!ExcludedFields.Contains(Fields.QuantityWip) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityWip))) template.QuantityWip = ParentEntity.QuantityWip;
					// RecordStatus is copied by default, so a source whose state is 2 produces a
					// target that reads as Deleted unless RecordStatus is excluded.
					if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
					if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
					if (!ExcludedFields.Contains(Fields.StockItem) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockItem))) template.StockItem = ParentEntity.StockItem;
					if (!ExcludedFields.Contains(Fields.StockReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockReference))) template.StockReference = ParentEntity.StockReference;
					if (!ExcludedFields.Contains(Fields.SubAssemblyFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubAssemblyFlag))) template.SubAssemblyFlag = ParentEntity.SubAssemblyFlag;
					if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
					if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
					if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
					if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended;
					if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value))) template.Value = ParentEntity.Value;
					if (!ExcludedFields.Contains(Fields.WorksOrderAssembly) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderAssembly))) template.WorksOrderAssembly = ParentEntity.WorksOrderAssembly;
					// A full copy also carries WorksOrderReference and WorksOrderLineNumber, so
					// the target names the same order and line number as the source unless these
					// are excluded or reassigned afterwards.
					if (!ExcludedFields.Contains(Fields.WorksOrderLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderLineNumber))) template.WorksOrderLineNumber = ParentEntity.WorksOrderLineNumber;
					if (!ExcludedFields.Contains(Fields.WorksOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WorksOrderReference))) template.WorksOrderReference = ParentEntity.WorksOrderReference;
				}

				/// <summary>
				/// This will utilize the copy settings to create a new entity based on the parent entity
				/// </summary>
				public BOMWOrderLine AsBOMWOrderLine()
				{
					// With a context, the new record comes from the context's GetNewBOMWOrderLine,
					// called with false and true. Without a context, the parameterless constructor
					// is used, which here runs no defaults and assigns no RecordId. In both cases
					// Into then sets only the selected fields.
					var record = (ParentEntity.ParentContext != null)
						? ((CompanyDatabase)ParentEntity.ParentContext).GetNewBOMWOrderLine(false, true)
						: new BOMWOrderLine();
					// This request's include and exclude lists apply here too. For example,
					// CopyRecord().WithFields(Fields.Description).AsBOMWOrderLine() returns a
					// record whose only copied value is Description.
					Into(record);
					return record;
				}
			}

			/// <summary>
			/// Names the properties that the copy request can select. A member added here needs a
			/// matching line in Into; otherwise selecting it has no effect.
			/// </summary>
			public enum Fields
			{
				AssemblyMinimum,
				AssemblyReference,
				AssemblyStructureReferenceNumber,
				Comments,
				ComponentLevel,
				ComponentQuantity,
				ComponentReference,
				ComponentWipValue,
				DateCreated,
				DateIssued,
				DateLastAmendment,
				DateRequired,
				Description,
				DisplayLine,
				ExtendedDescription,
				IntendedWarehouseReference,
				LabourItem,
				NotUsed,
				PhantomFlag,
				Price,
				QuantityAllocated,
				QuantityCompleted,
				QuantityFromStock,
				QuantityRequired,
				QuantityToMake,
				QuantityToProcess,
				QuantityWip,
				RecordStatus,
				Reference,
				StockItem,
				StockReference,
				SubAssemblyFlag,
				TimeCreated,
				TimeLastAmendment,
				UserCreated,
				UserLastAmended,
				Value,
				WorksOrderAssembly,
				WorksOrderLineNumber,
				WorksOrderReference,
			}
			#endregion CopyRecord Functionality

		/// <summary>
		/// Column binds the property to its database column, and Display supplies the label.
		/// Callers and queries use the property name, not the column name.
		/// </summary>
		[Display(Name = "Works Order Reference")]
		[Column("cy_cxref")]
		public virtual string WorksOrderReference { get; set; }
		/// <summary>
		/// Obsolete with error set to true turns any use of this twin into a compile error, and
		/// NotMapped keeps Entity Framework from mapping it. The column is therefore reachable only
		/// through WorksOrderReference. Every later property follows this same pairing.
		/// </summary>
		[Obsolete("Use property 'WorksOrderReference' instead.", true)]
		[NotMapped]
		public virtual string _cy_cxref { get; set; }

		/// <summary>
		/// Range is enforced only when the entity is validated, not on assignment, so an
		/// out-of-range decimal can be stored in the property until validation runs. The bounds are
		/// written as strings and parsed as decimal.
		/// </summary>
		[Display(Name = "Assembly Structure Ref. No.")]
		[Column("cy_cvrecno")]
		[Range(typeof(decimal), "-999999999","9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AssemblyStructureReferenceNumber { get; set; }
		[Obsolete("Use property 'AssemblyStructureReferenceNumber' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_cvrecno { get; set; }

		[Display(Name = "Assembly Reference")]
		[Column("cy_assembl")]
		public virtual string AssemblyReference { get; set; }
		[Obsolete("Use property 'AssemblyReference' instead.", true)]
		[NotMapped]
		public virtual string _cy_assembl { get; set; }

		/// <summary>
		/// The accepted span is -999999 to 9999999. For example, 9999999 passes validation while
		/// -1000000 fails.
		/// </summary>
		[Display(Name = "Works Order Line Number")]
		[Column("cy_lineno")]
		[Range(typeof(decimal), "-999999","9999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal WorksOrderLineNumber { get; set; }
		[Obsolete("Use property 'WorksOrderLineNumber' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_lineno { get; set; }

		[Display(Name = "Stock Reference")]
		[Column("cy_cnref")]
		public virtual string StockReference { get; set; }
		[Obsolete("Use property 'StockReference' instead.", true)]
		[NotMapped]
		public virtual string _cy_cnref { get; set; }

		[Display(Name = "Description")]
		[Column("cy_desc")]
		public virtual string Description { get; set; }
		[Obsolete("Use property 'Description' instead.", true)]
		[NotMapped]
		public virtual string _cy_desc { get; set; }

		[Display(Name = "Extended Description")]
		[Column("cy_extend")]
		public virtual string ExtendedDescription { get; set; }
		[Obsolete("Use property 'ExtendedDescription' instead.", true)]
		[NotMapped]
		public virtual string _cy_extend { get; set; }

		[Display(Name = "Intended Warehouse")]
		[Column("cy_cwcode")]
		public virtual string IntendedWarehouseReference { get; set; }
		[Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
		[NotMapped]
		public virtual string _cy_cwcode { get; set; }

		/// <summary>
		/// Most decimal quantities share the bounds -99999999999 to 999999999999. A value of
		/// 1000000000000 fails validation, while 999999999999 passes.
		/// </summary>
		[Display(Name = "Quantity Required")]
		[Column("cy_reqqty")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityRequired { get; set; }
		[Obsolete("Use property 'QuantityRequired' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_reqqty { get; set; }

		[Display(Name = "Quantity Completed")]
		[Column("cy_cmplqty")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityCompleted { get; set; }
		[Obsolete("Use property 'QuantityCompleted' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_cmplqty { get; set; }

		/// <summary>
		/// Nullable dates are not set by SetDefaultValues, so they stay null on a new line until
		/// assigned or copied.
		/// </summary>
		[Display(Name = "Date Required")]
		[Column("cy_reqdate")]
		public virtual DateTime? DateRequired { get; set; }
		[Obsolete("Use property 'DateRequired' instead.", true)]
		[NotMapped]
		public virtual DateTime? _cy_reqdate { get; set; }

		[Display(Name = "Date Issued")]
		[Column("cy_issdate")]
		public virtual DateTime? DateIssued { get; set; }
		[Obsolete("Use property 'DateIssued' instead.", true)]
		[NotMapped]
		public virtual DateTime? _cy_issdate { get; set; }

		[Display(Name = "Price")]
		[Column("cy_price")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Price { get; set; }
		[Obsolete("Use property 'Price' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_price { get; set; }

		/// <summary>
		/// Value accepts a wider span than Price, from -99999999999999999 to 999999999999999999, so
		/// a Value that passes validation can be too large for Price.
		/// </summary>
		[Display(Name = "Value")]
		[Column("cy_value")]
		[Range(typeof(decimal), "-99999999999999999","999999999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Value { get; set; }
		[Obsolete("Use property 'Value' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_value { get; set; }

		[Display(Name = "Not used")]
		[Column("cy_isassm")]
		public virtual bool NotUsed { get; set; }
		[Obsolete("Use property 'NotUsed' instead.", true)]
		[NotMapped]
		public virtual bool _cy_isassm { get; set; }

		[Display(Name = "Reference")]
		[Column("cy_cxref2")]
		public virtual string Reference { get; set; }
		[Obsolete("Use property 'Reference' instead.", true)]
		[NotMapped]
		public virtual string _cy_cxref2 { get; set; }

		[Display(Name = "Component Reference")]
		[Column("cy_cvcoref")]
		public virtual string ComponentReference { get; set; }
		[Obsolete("Use property 'ComponentReference' instead.", true)]
		[NotMapped]
		public virtual string _cy_cvcoref { get; set; }

		[Display(Name = "Component Level")]
		[Column("cy_path")]
		public virtual string ComponentLevel { get; set; }
		[Obsolete("Use property 'ComponentLevel' instead.", true)]
		[NotMapped]
		public virtual string _cy_path { get; set; }

		/// <summary>
		/// Raw flag text read by SubAssemblyFlagEnum and SubAssemblyFlagDisplayText. Only "+", "-"
		/// and blank are recognised, after surrounding spaces are trimmed.
		/// </summary>
		[Display(Name = "Sub Assembly Flag")]
		[Column("cy_subassm")]
		public virtual string SubAssemblyFlag { get; set; }
		[Obsolete("Use property 'SubAssemblyFlag' instead.", true)]
		[NotMapped]
		public virtual string _cy_subassm { get; set; }

		[Display(Name = "Phantom Flag")]
		[Column("cy_phassm")]
		public virtual bool PhantomFlag { get; set; }
		[Obsolete("Use property 'PhantomFlag' instead.", true)]
		[NotMapped]
		public virtual bool _cy_phassm { get; set; }

		[Display(Name = "Quantity To Make")]
		[Column("cy_tomake")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityToMake { get; set; }
		[Obsolete("Use property 'QuantityToMake' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_tomake { get; set; }

		[Display(Name = "Quantity From Stock")]
		[Column("cy_fromst")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityFromStock { get; set; }
		[Obsolete("Use property 'QuantityFromStock' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_fromst { get; set; }

		/// <summary>
		/// None of these user and time columns is filled automatically in this class.
		/// SetDefaultValues only blanks the string ones, and Into copies them like ordinary data.
		/// </summary>
		[Display(Name = "User Last Amended")]
		[Column("sq_amuser")]
		public virtual string UserLastAmended { get; set; }
		[Obsolete("Use property 'UserLastAmended' instead.", true)]
		[NotMapped]
		public virtual string _sq_amuser { get; set; }

		[Display(Name = "Comments")]
		[Column("sq_memo")]
		public virtual string Comments { get; set; }
		[Obsolete("Use property 'Comments' instead.", true)]
		[NotMapped]
		public virtual string _sq_memo { get; set; }

		/// <summary>
		/// DateCreated is distinct from RecordCreationDate: this column is copied by Into and left
		/// null by SetDefaultValues, while the other is filled by SetDefaultValues and never
		/// copied.
		/// </summary>
		[Display(Name = "Date Created")]
		[Column("sq_crdate")]
		public virtual DateTime? DateCreated { get; set; }
		[Obsolete("Use property 'DateCreated' instead.", true)]
		[NotMapped]
		public virtual DateTime? _sq_crdate { get; set; }

		/// <summary>
		/// Time values are kept as strings in their own columns, apart from the matching date
		/// columns.
		/// </summary>
		[Display(Name = "Time Created")]
		[Column("sq_crtime")]
		public virtual string TimeCreated { get; set; }
		[Obsolete("Use property 'TimeCreated' instead.", true)]
		[NotMapped]
		public virtual string _sq_crtime { get; set; }

		[Display(Name = "User Created")]
		[Column("sq_cruser")]
		public virtual string UserCreated { get; set; }
		[Obsolete("Use property 'UserCreated' instead.", true)]
		[NotMapped]
		public virtual string _sq_cruser { get; set; }

		[Display(Name = "Date Last Amendment")]
		[Column("sq_amdate")]
		public virtual DateTime? DateLastAmendment { get; set; }
		[Obsolete("Use property 'DateLastAmendment' instead.", true)]
		[NotMapped]
		public virtual DateTime? _sq_amdate { get; set; }

		[Display(Name = "Time Last Amendment")]
		[Column("sq_amtime")]
		public virtual string TimeLastAmendment { get; set; }
		[Obsolete("Use property 'TimeLastAmendment' instead.", true)]
		[NotMapped]
		public virtual string _sq_amtime { get; set; }

		/// <summary>
		/// Allocated and WIP quantities carry the same validation bounds as the other quantities.
		/// No value in this class is derived from another, so each must be set directly.
		/// </summary>
		[Display(Name = "Quantity Allocated")]
		[Column("cy_alloqty")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityAllocated { get; set; }
		[Obsolete("Use property 'QuantityAllocated' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_alloqty { get; set; }

		[Display(Name = "Quantity WIP")]
		[Column("cy_wipqty")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityWip { get; set; }
		[Obsolete("Use property 'QuantityWip' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_wipqty { get; set; }

		[Display(Name = "Component Quantity")]
		[Column("cy_coquant")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ComponentQuantity { get; set; }
		[Obsolete("Use property 'ComponentQuantity' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_coquant { get; set; }

		[Display(Name = "Quantity To Process")]
		[Column("cy_toproce")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal QuantityToProcess { get; set; }
		[Obsolete("Use property 'QuantityToProcess' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_toproce { get; set; }

		[Display(Name = "Assembly Minimum")]
		[Column("cy_assmmin")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal AssemblyMinimum { get; set; }
		[Obsolete("Use property 'AssemblyMinimum' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_assmmin { get; set; }

		/// <summary>
		/// Bool columns are not set by SetDefaultValues and are copied by Into like the other
		/// columns.
		/// </summary>
		[Display(Name = "Display Line")]
		[Column("cy_show")]
		public virtual bool DisplayLine { get; set; }
		[Obsolete("Use property 'DisplayLine' instead.", true)]
		[NotMapped]
		public virtual bool _cy_show { get; set; }

		[Display(Name = "Labour Item")]
		[Column("cy_labour")]
		public virtual bool LabourItem { get; set; }
		[Obsolete("Use property 'LabourItem' instead.", true)]
		[NotMapped]
		public virtual bool _cy_labour { get; set; }

		[Display(Name = "Stock Item")]
		[Column("cy_stock")]
		public virtual bool StockItem { get; set; }
		[Obsolete("Use property 'StockItem' instead.", true)]
		[NotMapped]
		public virtual bool _cy_stock { get; set; }

		[Display(Name = "Works Order Assembly")]
		[Column("cy_cxassm")]
		public virtual string WorksOrderAssembly { get; set; }
		[Obsolete("Use property 'WorksOrderAssembly' instead.", true)]
		[NotMapped]
		public virtual string _cy_cxassm { get; set; }

		[Display(Name = "Component WIP Value")]
		[Column("cy_wipval")]
		[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ComponentWipValue { get; set; }
		[Obsolete("Use property 'ComponentWipValue' instead.", true)]
		[NotMapped]
		public virtual decimal _cy_wipval { get; set; }

		/// <summary>
		/// OperaRequired marks the column as mandatory with a date data type. SetDefaultValues is
		/// the only method in this class that fills it, and Into never overwrites it.
		/// </summary>
		[Display(Name = "Date created")]
		[Column("datecreated")]
		[OperaRequired(ErrorMessage="Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datecreated { get; set; }

		[Display(Name = "Date modified")]
		[Column("datemodified")]
		[OperaRequired(ErrorMessage="Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		[NotMapped]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Stored as a short. RecordStatusType interprets 1, 2 and 3 and reports any other number
		/// as UnknownType.
		/// </summary>
		[Display(Name = "State")]
		[Column("state")]
		[OperaRequired(ErrorMessage="State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		[NotMapped]
		public virtual short _state { get; set; }

		// Navigation properties
		[Display(Name = "Work Order")]
		public virtual BOMWorkOrder WorksOrder { get; set; }
		/// <summary>
		/// StockItemAssembly and StockItemComp share both a type and a display label, so only the
		/// property name tells them apart.
		/// </summary>
		[Display(Name = "Names (Stk)")]
		public virtual StockItem StockItemAssembly { get; set; }
		[Display(Name = "Names (Stk)")]
		public virtual StockItem StockItemComp { get; set; }
        // End Navigation properties

		#region Computed Properties
		/// <summary>
		/// Returns the RecordStatus as an enum type: RecordStatusTypes 
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			// The short is compared against local values: 1 gives Active, 2 gives Deleted and 3
			// gives Transaction. Anything else, including the 0 of a line built without defaults,
			// gives UnknownType.
			get
			{
				short active = 1;
				short deleted = 2;
				short blocked = 3;
				
				if (RecordStatus == active)
					return RecordStatusTypes.Active;
				else if (RecordStatus == deleted)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == blocked)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}

			// Only Active and Deleted write a value. Any other enum value leaves RecordStatus as
			// it was, so this setter never produces 3.
			set
			{
				switch (value)
				{
					case RecordStatusTypes.Active: RecordStatus = 1; break;
					case RecordStatusTypes.Deleted: RecordStatus = 2; break;
					default: break;
				}
			}
		}
		#endregion


		/// <summary>
		/// Returns the SubAssemblyFlag as an enumeration
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Sub Assembly Flag")]
		public BOMWOrderLineSubAssemblyFlagEnums SubAssemblyFlagEnum {
			// Trim is called on SubAssemblyFlag, so it must not be null, as SetDefaultValues
			// guarantees. For example, " + " trims to "+" and gives Expandable, "-" gives
			// Expanded, blank gives Fixed, and "x" gives Unknown.
			get
            {
				if (SubAssemblyFlag.Trim() == "+")
                    return BOMWOrderLineSubAssemblyFlagEnums.Expandable;
                else if (SubAssemblyFlag.Trim() == "-")
                    return BOMWOrderLineSubAssemblyFlagEnums.Expanded;
                else if (SubAssemblyFlag.Trim() == "")
                    return BOMWOrderLineSubAssemblyFlagEnums.Fixed;
                else
                    return BOMWOrderLineSubAssemblyFlagEnums.Unknown;                    
			}
			set
			{
                // Unknown matches no case and leaves SubAssemblyFlag unchanged. Setting Fixed
                // stores an empty string, which reads back as Fixed.
                switch (value) {
                    case BOMWOrderLineSubAssemblyFlagEnums.Expandable:
                        SubAssemblyFlag = "+";
                        break;
                    case BOMWOrderLineSubAssemblyFlagEnums.Expanded:
                        SubAssemblyFlag = "-";
                        break;
                    case BOMWOrderLineSubAssemblyFlagEnums.Fixed:
                        SubAssemblyFlag = "";
                        break;
                }
			}
		}
		/// <summary>
		/// Returns the display text for the SubAssemblyFlag
		/// </summary>
		[Computed]
		[Display(Name = "Sub Assembly Flag")]
		public virtual string SubAssemblyFlagDisplayText
		{
			get
            {
				// Uses the same trimmed comparisons and the same non-null precondition as
				// SubAssemblyFlagEnum. Unrecognised text yields an empty string rather than
				// "fixed", so blank text and unknown text display differently.
				if (SubAssemblyFlag.Trim() == "+")
                    return "expandable";
                else if (SubAssemblyFlag.Trim() == "-")
                    return "expanded";
                else if (SubAssemblyFlag.Trim() == "")
                    return "fixed";
                else
                    return "";                    
			}
		}
	}
}
