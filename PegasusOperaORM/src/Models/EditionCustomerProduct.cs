using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq; 
using Pegasus.Opera3SE.Data.OperaORM.Company.Context; 
using Pegasus.Opera3SE.Data.OperaORM.Core; 
using System.Collections.Generic;
using Pegasus.Opera3SE.Data.OperaORM.Company;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// Model for entity 'Pegasus.Opera3SE.Data.OperaORM.Company.Models.EditionCustomerProduct'.
	///	<para>Table: <b>Customer Products</b>, Physical Name: <b>lcprod</b></para>
	///		<para>
	///		This table contains 16 fields and has no relationships defined.
	///		</para>
	/// </summary>
	[Table("lcprod")]
	public class EditionCustomerProduct : CoreModelClass
	{
		/// <summary>
		/// Returns the file name used by this model that is configured when the model is initialized.
		/// </summary>
		public override string GetTableName() { return "lcprod"; }

		/// <summary>
		/// Returns the physical file name from the model which includes the database schema if applicable.
		/// </summary>
		public static string GetDatabaseTableName() { return "lcprod"; }


		/// <summary>
		/// Default constructor.
		/// </summary>
		public EditionCustomerProduct() { }

		/// <summary>
		/// Constructor with parameters
		/// </summary>
		/// <param name="parentContext">Parent context. Must be set otherwise an exception is thrown when using models</param>
        /// <param name="setDefaultValues">Calls SetDefaultValues() if true. Uses column database defaults as set in the model.</param>
		/// <param name="setRecordNewId">Calls SetNewRecordId() if true. Creates a new Id for <see cref="CoreModelClass.RecordId"/> for new record creation.</param>
		public EditionCustomerProduct(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			// The context is set before the two optional steps, so both of them run against a
			// model that already has its parent context.
			ParentContext = parentContext;
			// Defaults are applied before the Id is set. SetDefaultValues does not touch RecordId,
			// so the order does not change the outcome here.
			if(setDefaultValues) SetDefaultValues();
			if(setRecordNewId) SetNewRecordId();
		}

		/// <summary>
		/// Sets the default values for this model based on the columns in the database.
		/// </summary>
		public void SetDefaultValues()
		{
			// Text columns start as empty strings rather than null, so a new record saves blank
			// values for them. CustomerPackSize is left at the decimal default of 0. DateCreated
			// and DateAmended stay null because they are nullable.
			this.StockReference = "";
			this.SalesAccountCode = "";
			this.ProductReference = "";
			this.CustomerProductDesc = "";
			this.CustomerBarCode = "";
			this.CustomerProductReference = "";
			this.DefaultStockWarehouseReference = "";
			this.TimeCreated = "";
			this.UserCreated = "";
			this.TimeAmended = "";
			this.UserAmended = "";
			this.Comments = "";
			// Now() is called twice, so the creation and modification dates may differ by the time
			// between the two calls.
			this.RecordCreationDate = Now();
			this.RecordLastModifiedDate = Now();
			// 1 is the value that RecordStatusType reads as Active.
			this.RecordStatus = 1;
		}

		/// <summary>
		/// Sets <see cref="RecordId"/> as new Id.
		/// </summary>
		public void SetNewRecordId()
		{
			// Setting a new Id replaces any existing RecordId. On a record loaded from the
			// database this would detach the model from its stored row.
			this.RecordId = NewId();
		}
		
		/// <summary>
		/// Copies/replaces field values from the current instance into defined templates.
		///
		/// You will need to call <see cref="CopyRecord">Entity.CopyRecord</see> method for each template you want to copy by using the current instance of the entity
		/// or call <see cref="EditionCustomerProductCopyRecordRequest.Into(EditionCustomerProduct)">EditionCustomerProductCopyRecordRequest.Into()</see> to copy
		/// to another template.
		/// </summary>
		public EditionCustomerProductCopyRecordRequest CopyRecord()
		{
			// The request holds a reference to this instance rather than a snapshot. Changes made
			// to this record before Into runs are the ones copied.
			return new EditionCustomerProductCopyRecordRequest(this);
		}		

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.StockReference"/>'
		/// <para>Mapped to 'lc_cnref'.<br />This column has a width of 10</para>
		/// <para>Stock Reference</para>
		/// </summary>
		[Column("lc_cnref")]
		[Display(Name = "Stock Reference")]
		public virtual string StockReference { get; set; }
		/// <summary>
		/// Setting Obsolete with error true makes any use of this raw column name a compile error.
		/// The property stays in the model only to point callers to StockReference. The same
		/// pattern holds for every underscore-named property below.
		/// </summary>
		[NotMapped, Obsolete("Use property 'StockReference' instead.", true)]
		public virtual string _lc_cnref { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.SalesAccountCode"/>'
		/// <para>Mapped to 'lc_snacct'.<br />This column has a width of 7</para>
		/// <para>Cust. Account</para>
		/// </summary>
		[Column("lc_snacct")]
		[Display(Name = "Cust. Account")]
		public virtual string SalesAccountCode { get; set; }
		[NotMapped, Obsolete("Use property 'SalesAccountCode' instead.", true)]
		public virtual string _lc_snacct { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.ProductReference"/>'
		/// <para>Mapped to 'lc_prodref'.<br />This column has a width of 10</para>
		/// <para>Product Ref.</para>
		/// </summary>
		[Column("lc_prodref")]
		[Display(Name = "Product Ref.")]
		public virtual string ProductReference { get; set; }
		[NotMapped, Obsolete("Use property 'ProductReference' instead.", true)]
		public virtual string _lc_prodref { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.CustomerProductDesc"/>'
		/// <para>Mapped to 'lc_desc'.<br />This column has a width of 30</para>
		/// <para>Cust. Product Desc</para>
		/// </summary>
		[Column("lc_desc")]
		[Display(Name = "Cust. Product Desc")]
		public virtual string CustomerProductDesc { get; set; }
		[NotMapped, Obsolete("Use property 'CustomerProductDesc' instead.", true)]
		public virtual string _lc_desc { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.CustomerBarCode"/>'
		/// <para>Mapped to 'lc_barcode'.<br />This column has a width of 13</para>
		/// <para>Cust. Bar Code</para>
		/// </summary>
		[Column("lc_barcode")]
		[Display(Name = "Cust. Bar Code")]
		public virtual string CustomerBarCode { get; set; }
		[NotMapped, Obsolete("Use property 'CustomerBarCode' instead.", true)]
		public virtual string _lc_barcode { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.CustomerProductReference"/>'
		/// <para>Mapped to 'lc_cusref'.<br />This column has a width of 30</para>
		/// <para>Cust. Product Ref.</para>
		/// </summary>
		[Column("lc_cusref")]
		[Display(Name = "Cust. Product Ref.")]
		public virtual string CustomerProductReference { get; set; }
		[NotMapped, Obsolete("Use property 'CustomerProductReference' instead.", true)]
		public virtual string _lc_cusref { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.DefaultStockWarehouseReference"/>'
		/// <para>Mapped to 'lc_cswhar'.<br />This column has a width of 3</para>
		/// <para>Default Stk. Whse.</para>
		/// </summary>
		[Column("lc_cswhar")]
		[Display(Name = "Default Stk. Whse.")]
		public virtual string DefaultStockWarehouseReference { get; set; }
		[NotMapped, Obsolete("Use property 'DefaultStockWarehouseReference' instead.", true)]
		public virtual string _lc_cswhar { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.CustomerPackSize"/>'
		/// <para>Mapped to 'lc_pacsize'.<br />This column has a width of 8</para>
		/// <para>Customer Pack Size</para>
		/// </summary>
		[Column("lc_pacsize")]
		[Display(Name = "Customer Pack Size")]
		[Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal CustomerPackSize { get; set; }
		[NotMapped, Obsolete("Use property 'CustomerPackSize' instead.", true)]
		public virtual decimal _lc_pacsize { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.DateCreated"/>'
		/// <para>Mapped to 'sq_crdate'.<br />This column has a width of 8</para>
		/// <para>Date Created</para>
		/// </summary>
		[Column("sq_crdate")]
		[Display(Name = "Date Created")]
		public virtual DateTime? DateCreated { get; set; }
		/// <summary>
		/// This is the audit date in sq_crdate and is separate from RecordCreationDate, which maps
		/// to datecreated and is required.
		/// </summary>
		[NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
		public virtual DateTime? _sq_crdate { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.TimeCreated"/>'
		/// <para>Mapped to 'sq_crtime'.<br />This column has a width of 8</para>
		/// <para>Time Created</para>
		/// </summary>
		[Column("sq_crtime")]
		[Display(Name = "Time Created")]
		public virtual string TimeCreated { get; set; }
		[NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
		public virtual string _sq_crtime { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.UserCreated"/>'
		/// <para>Mapped to 'sq_cruser'.<br />This column has a width of 10</para>
		/// <para>User Created</para>
		/// </summary>
		[Column("sq_cruser")]
		[Display(Name = "User Created")]
		public virtual string UserCreated { get; set; }
		[NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
		public virtual string _sq_cruser { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.DateAmended"/>'
		/// <para>Mapped to 'sq_amdate'.<br />This column has a width of 8</para>
		/// <para>Date Amended</para>
		/// </summary>
		[Column("sq_amdate")]
		[Display(Name = "Date Amended")]
		public virtual DateTime? DateAmended { get; set; }
		[NotMapped, Obsolete("Use property 'DateAmended' instead.", true)]
		public virtual DateTime? _sq_amdate { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.TimeAmended"/>'
		/// <para>Mapped to 'sq_amtime'.<br />This column has a width of 8</para>
		/// <para>Time Amended</para>
		/// </summary>
		[Column("sq_amtime")]
		[Display(Name = "Time Amended")]
		public virtual string TimeAmended { get; set; }
		[NotMapped, Obsolete("Use property 'TimeAmended' instead.", true)]
		public virtual string _sq_amtime { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.UserAmended"/>'
		/// <para>Mapped to 'sq_amuser'.<br />This column has a width of 10</para>
		/// <para>User Amended</para>
		/// </summary>
		[Column("sq_amuser")]
		[Display(Name = "User Amended")]
		public virtual string UserAmended { get; set; }
		[NotMapped, Obsolete("Use property 'UserAmended' instead.", true)]
		public virtual string _sq_amuser { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.Comments"/>'
		/// <para>Mapped to 'sq_memo'.<br />This column has a width of 64</para>
		/// <para>Comments</para>
		/// </summary>
		[Column("sq_memo")]
		[Display(Name = "Comments")]
		public virtual string Comments { get; set; }
		[NotMapped, Obsolete("Use property 'Comments' instead.", true)]
		public virtual string _sq_memo { get; set; }

		/// <summary>
		/// Gets or sets the value for field 'RecordCreationDate'
		/// <para>Mapped to 'datecreated'</para>
		/// <para>Date created</para>
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// Gets or sets the value for field 'RecordLastModifiedDate'
		/// <para>Mapped to 'datemodified'</para>
		/// <para>Date modified</para>
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Gets or sets the value for field '<see cref="Fields.RecordStatus"/>'
		/// <para>Mapped to 'state'</para>
		/// <para>State</para>
		/// <para>Required!</para>
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Gets or sets the value for the computed field 'RecordStatusType'
		/// <para>State type</para>
		/// <para>Returns the type based on <see cref="RecordStatus"/>.</para>
		/// <para>Return/set value mapping:</para><para>1 = RecordStatusTypes.Active</para><para>2 = RecordStatusTypes.Deleted</para>
		/// </summary>
		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType  
		{
			// The mapping is 1 to Active, 2 to Deleted and 3 to Transaction. Every other stored
			// value, including 0, reads as UnknownType rather than failing.
			get
			{
				short recordstatusActive = 1;
				short recordstatusDeleted = 2;
				short recordstatusTransaction = 3;
				// These numbers must match those used by SetDefaultValues and by the setter below.
				// Otherwise a default record would not read back as Active.
				if(this.RecordStatus == recordstatusActive) return RecordStatusTypes.Active;
				else if(this.RecordStatus == recordstatusDeleted) return RecordStatusTypes.Deleted;
				else if(this.RecordStatus == recordstatusTransaction) return RecordStatusTypes.Transaction;
				else return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted are written back, as 1 and 2. Assigning Transaction,
			// UnknownType or any other value leaves RecordStatus unchanged, so reading after
			// writing Transaction can return the previous state.
			set
			{  
				switch(value) 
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
		

		/// <summary>
        /// Provides a request object for copying/replacing of specific fields without the need to hard code to a specific template.
        /// This class can be Instantiated by calling <see cref="EditionCustomerProduct.CopyRecord"/>
        /// </summary>
		public class EditionCustomerProductCopyRecordRequest
		{
			/// <summary>
			/// This is the source record whose current values Into reads at the moment it is
			/// called.
			/// </summary>
			private EditionCustomerProduct ParentEntity { get; set; }
			private EditionCustomerProduct TemplateSalesAccount { get; set; }
			/// <summary>
			/// Both lists start empty, and an empty included list means that every field not
			/// excluded is copied.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			
			/// <summary>
            /// Constructor
            /// </summary>
			/// <param name="entity">Parent entity containing the field values to be copied</param>
			public EditionCustomerProductCopyRecordRequest(EditionCustomerProduct entity)
			{
				ParentEntity = entity;
			}
			/// <summary>
            /// Sets the fields to be copied/replaced.
            /// </summary>
			/// <param name="field">Field to be copied</param>
			/// <param name="fields">Other fields to be copied</param>
			public EditionCustomerProductCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier included list rather than adding to it, so only
				// the last WithFields call counts. The first field is added after the params
				// array, and repeated fields are harmless because only membership is tested.
				this.IncludedFields = fields.ToList();
				this.IncludedFields.Add(field);
				return this;
			}
			/// <summary>
            /// Sets the fields NOT to be copied/replaced.
            /// </summary>
			/// <param name="field">Field not to be copied</param>
			/// <param name="fields">Other fields not to be copied</param>
			public EditionCustomerProductCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				// Each call replaces the earlier excluded list, so only the last ExceptFields call
				// counts. Repeated fields have no extra effect.
				this.ExcludedFields = fields.ToList();
				this.ExcludedFields.Add(field);
				return this;
			}
			/// <summary>
            /// Applies the changes to the <see cref="EditionCustomerProduct"/> template entity.
            /// </summary>
			/// <param name="template">Template EditionCustomerProduct</param>
			public void Into(EditionCustomerProduct template)
			{
				// A field is copied only when it is absent from the excluded list and either no
				// fields were included or it is among the included ones. Exclusion wins when a
				// field appears in both lists: WithFields(Comments) with ExceptFields(Comments)
				// copies nothing. With neither list set, all sixteen fields are copied.
				if (!this.ExcludedFields.Contains(Fields.Comments) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments))) template.Comments = this.ParentEntity.Comments;
				if (!this.ExcludedFields.Contains(Fields.CustomerBarCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerBarCode))) template.CustomerBarCode = this.ParentEntity.CustomerBarCode;
				if (!this.ExcludedFields.Contains(Fields.CustomerPackSize) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerPackSize))) template.CustomerPackSize = this.ParentEntity.CustomerPackSize;
				if (!this.ExcludedFields.Contains(Fields.CustomerProductDesc) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerProductDesc))) template.CustomerProductDesc = this.ParentEntity.CustomerProductDesc;
				if (!this.ExcludedFields.Contains(Fields.CustomerProductReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CustomerProductReference))) template.CustomerProductReference = this.ParentEntity.CustomerProductReference;
				if (!this.ExcludedFields.Contains(Fields.DateAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateAmended))) template.DateAmended = this.ParentEntity.DateAmended;
				if (!this.ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = this.ParentEntity.DateCreated;
				if (!this.ExcludedFields.Contains(Fields.DefaultStockWarehouseReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DefaultStockWarehouseReference))) template.DefaultStockWarehouseReference = this.ParentEntity.DefaultStockWarehouseReference;
				if (!this.ExcludedFields.Contains(Fields.ProductReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ProductReference))) template.ProductReference = this.ParentEntity.ProductReference;
				if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
				if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
				if (!this.ExcludedFields.Contains(Fields.StockReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StockReference))) template.StockReference = this.ParentEntity.StockReference;
				if (!this.ExcludedFields.Contains(Fields.TimeAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeAmended))) template.TimeAmended = this.ParentEntity.TimeAmended;
				if (!this.ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = this.ParentEntity.TimeCreated;
				if (!this.ExcludedFields.Contains(Fields.UserAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserAmended))) template.UserAmended = this.ParentEntity.UserAmended;
				if (!this.ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = this.ParentEntity.UserCreated;
			}
			/// <summary>
            /// Creates a new model and copies to it.
            /// </summary>
			public EditionCustomerProduct AsEditionCustomerProduct()
			{
				// With a context, the new model gets a fresh RecordId but no default values
				// (false, true). Without one, the plain constructor sets neither. The fields not
				// chosen for copying therefore keep whatever that creation left in them.
				var newEntity = this.ParentEntity.ParentContext != null ? ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewEditionCustomerProduct(false, true) : new EditionCustomerProduct();
				// RecordId, RecordCreationDate and RecordLastModifiedDate have no entry in Fields,
				// so Into never copies them. The copy keeps the identity and record dates it was
				// created with.
				this.Into(newEntity);
				return newEntity;
			}
        }
        

		/// <summary>
		/// Contains all the fields for <see cref="EditionCustomerProduct"/> with properties for selecting/grouping/ordering. Passing to methods constitutes using reflection which impacts performance.
		/// </summary>
		public enum Fields
		{
	    	Comments,
	    	CustomerBarCode,
	    	CustomerPackSize,
	    	CustomerProductDesc,
	    	CustomerProductReference,
	    	DateAmended,
	    	DateCreated,
	    	DefaultStockWarehouseReference,
	    	ProductReference,
	    	RecordStatus,
	    	SalesAccountCode,
	    	StockReference,
	    	TimeAmended,
	    	TimeCreated,
	    	UserAmended,
	    	UserCreated
		}
	}
}
