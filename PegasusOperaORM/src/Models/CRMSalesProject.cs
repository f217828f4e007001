using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{

    /// <summary>
    /// The table name appears three times, in this attribute, in GetTableName and in
    /// GetDatabaseTableName. All three must stay the same or the mapping and any code that uses the
    /// returned name will point at different tables.
    /// </summary>
    [Table("dmsproj")]
    [DebuggerDisplay("CRMSalesProject [SalesProjectCode={SalesProjectCode}]")]
    public class CRMSalesProject : CoreModelClass
    {
        /// <summary>
        /// This is the instance form of the table name for code that holds a model object. It has
        /// to return the same literal as the Table attribute above.
        /// </summary>
        public override string GetTableName()
        {
            return "dmsproj";
        }

        /// <summary>
        /// Gets the name of this Model class's underlying database table.
        /// </summary>
        /// <returns>A <see cref="string"/> value containing the table name.</returns>
        public static string GetDatabaseTableName()
        {
            // This is the static form of the table name, so callers can get it without creating a
            // model. It must match GetTableName and the Table attribute.
            return "dmsproj";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CRMSalesProject"/> class.
        /// </summary>
        public CRMSalesProject()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CRMSalesProject"/> class.
        /// </summary>
        /// <param name="parentContext">A <see cref="Company.Context.CompanyDatabase"/>object that this Model object was instantiated from.</param>
        /// <param name="setDefaultValues">if set to <c>true</c> default values for the class' properties will be set.</param>
        /// <param name="setRecordNewId">if set to <c>true</c> a new Id will be generated for this Model.</param>
        public CRMSalesProject(Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the other steps, so anything later that needs the
            // owning database already has it. AsCRMSalesProject also checks this value to decide
            // how a copy is created.
            ParentContext = parentContext;

            // When defaults are skipped, the string columns stay null and the numeric columns stay
            // zero. A record built that way has to be filled in by the caller before it is saved.
            if (setDefaultValues)
                SetDefaultValues();

            // The record id is set after the defaults, and SetDefaultValues never touches
            // RecordId. So the two flags work independently, and either one can be used without
            // the other.
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values for the class' properties. This is useful for creating new Models from the underlying table
        /// where we need to initialize our new Model with the column's default values.
        /// </summary>
		public void SetDefaultValues()
        {
            // The key comes from JxNewId, which is a separate source from the NewId used for
            // RecordId. A new record therefore gets both a table key and a record id when both
            // constructor flags are set.
            SalesProjectID = JxNewId();
			// Every string column starts as an empty string rather than null. Code that reads
			// these fields on a new record can compare them without a null check.
			SalesProjectCode = "";
			Description = "";
			Notes = "";
			// SalesTypeCode and SalesStageCode hold the codes behind the CRMSalesType and
			// CRMSalesStage relationships. An empty code matches neither until a real one is set.
			// SalesStageCode is also required, so it must be filled in before validation passes.
			SalesTypeCode = "";
			SalesStageCode = "";
			// The code columns start empty and are not validated here, apart from SalesStageCode
			// and SalesProjectCode, which are required.
			MainCompetitorCode = "";
			ResultCode = "";
			ReasonCode = "";
			ReferralMethodCode = "";
			// HistoryText starts empty like the other text columns. It is copied by Into unless it
			// is excluded.
			HistoryText = "";
			// All eight user-defined text fields start empty. Into copies each of them by default.
			UserDefinedField1 = "";
			UserDefinedField2 = "";
			UserDefinedField3 = "";
			UserDefinedField4 = "";
			UserDefinedField5 = "";
			UserDefinedField6 = "";
			UserDefinedField7 = "";
			UserDefinedField8 = "";
			// The four job costing text codes start empty. JobCostingLineID is not set here and
			// stays at 0, which lies inside its range of -999999999 to 9999999999.
			JobCostingJob = "";
			JobCostingPhase = "";
			JobCostingCostCode = "";
			JobCostingLine = "";
			ServiceAreaCode = "";
			// NotificationMessageID is a string column, so it starts empty like the other text
			// fields rather than at 0.
			NotificationMessageID = "";
			// Both audit dates take the same Now() call pattern, so a new record reads as created
			// and modified together. Both columns are required, and the default DateTime value
			// would not be a meaningful date. Into never copies these two fields, so a copy keeps
			// its own dates.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// A status of 1 is the value the RecordStatusType getter reads as Active. A new record
			// therefore starts out active. Numeric fields not listed here stay at 0.
			// PercentageChanceOfClosure at 0 is outside its allowed range of 1 to 100, so it must
			// be set before range validation can pass.
			RecordStatus = 1;
        }

        /// <summary>
        /// Before a save, this pushes the current SalesProjectCode onto every linked SOP header. A
        /// changed project code then reaches the orders in the same save.
        /// </summary>
        internal override void PreSave(Core.CoreContext context)
        {
            // The collection is touched only when Entity Framework reports it already loaded and
            // it is not null. Otherwise, enumerating a virtual navigation property on a proxy
            // could load every linked header just to save this record. Headers that were never
            // loaded keep their stored opportunity code.
            if (context.Entry(this).Collection(p => p.SOPHeaders).IsLoaded && SOPHeaders != null)
            {
                // Each header's SalesOpportunity is overwritten without a comparison, so it always
                // ends up equal to this record's code at save time.
                foreach (var activity in SOPHeaders)
                    activity.SalesOpportunity = SalesProjectCode;
            }
        }

        /// <summary>
        /// This generates a new RecordId for this Model's entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Only RecordId is replaced. SalesProjectID and all other columns keep their current
            // values.
            RecordId = NewId();
        }
        

        /// <summary>
        /// Creates a copy request that uses this Model entity as the template for the copy.
        /// </summary>
        /// <returns>A new <see cref="CRMSalesProjectCopyRecordRequest"/> for this entity.</returns>
        public CRMSalesProjectCopyRecordRequest CopyRecord()
        {
			// This returns a request builder, and nothing is copied until Into or
			// AsCRMSalesProject is called. The request keeps a reference to this object, so
			// changes made to it before the copy runs show up in the copy.
			return new CRMSalesProjectCopyRecordRequest(this);
        }



		#region CRMSalesProject_Properties

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.SalesProjectID' property. This auto-increment field, and serves as the primary key for this table. Also 'sprojid' Db Column
        /// </summary>
        /// <value>
        /// The 'SalesProjectID'column of this Model is mapped to the 'sprojid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("sprojid")]
        [Display(Name="Sales Project ID")]
        [OperaRequired(ErrorMessage = "Sales Project ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		public virtual int  SalesProjectID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'SalesProjectID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SalesProjectID' instead.", true)]
		public virtual int _sprojid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.SalesProjectCode' property. Also 'projcode' Db Column
        /// </summary>
        /// <value>
        /// The 'SalesProjectCode'column of this Model is mapped to the 'projcode' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("projcode")]
        [Display(Name="Sales Project Code")]
        [OperaRequired(ErrorMessage = "Sales Project Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string  SalesProjectCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'SalesProjectCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SalesProjectCode' instead.", true)]
		public virtual string _projcode { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ContactID' property. Also 'contid' Db Column
        /// </summary>
        /// <value>
        /// The 'ContactID'column of this Model is mapped to the 'contid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("contid")]
        [Display(Name="Contact ID")]
        [OperaRequired(ErrorMessage = "Contact ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		public virtual int  ContactID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ContactID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ContactID' instead.", true)]
		public virtual int _contid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ContactGroupID' property. Also 'groupid' Db Column
        /// </summary>
        /// <value>
        /// The 'ContactGroupID'column of this Model is mapped to the 'groupid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("groupid")]
        [Display(Name="Contact Group")]
		public virtual int  ContactGroupID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ContactGroupID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ContactGroupID' instead.", true)]
		public virtual int _groupid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.Description' property. Also 'projdesc' Db Column
        /// </summary>
        /// <value>
        /// The 'Description'column of this Model is mapped to the 'projdesc' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("projdesc")]
        [Display(Name="Sales Project Description")]
        [OperaRequired(ErrorMessage = "Sales Project Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string  Description { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'Description' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Description' instead.", true)]
		public virtual string _projdesc { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.PercentageChanceOfClosure' property. Also 'percentage' Db Column
        /// </summary>
        /// <value>
        /// The 'PercentageChanceOfClosure'column of this Model is mapped to the 'percentage' table column. 
		/// This is an <see cref="decimal"/> type field. 
        /// </value>
        [Column("percentage")]
        [Display(Name="Percentage Chance Of Closure")]
        [Range(typeof(decimal), "1", "100", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal  PercentageChanceOfClosure { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'PercentageChanceOfClosure' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PercentageChanceOfClosure' instead.", true)]
		public virtual decimal _percentage { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.Notes' property. Also 'projnotes' Db Column
        /// </summary>
        /// <value>
        /// The 'Notes'column of this Model is mapped to the 'projnotes' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("projnotes")]
        [Display(Name="Notes")]
		public virtual string  Notes { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'Notes' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Notes' instead.", true)]
		public virtual string _projnotes { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.OwnerID' property. Also 'ownerid' Db Column
        /// </summary>
        /// <value>
        /// The 'OwnerID'column of this Model is mapped to the 'ownerid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("ownerid")]
        [Display(Name="Owner ID")]
        [OperaRequired(ErrorMessage = "Owner ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		public virtual int  OwnerID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'OwnerID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'OwnerID' instead.", true)]
		public virtual int _ownerid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.CreatedID' property. Also 'createdid' Db Column
        /// </summary>
        /// <value>
        /// The 'CreatedID'column of this Model is mapped to the 'createdid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("createdid")]
        [Display(Name="Created ID")]
        [OperaRequired(ErrorMessage = "Created ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
		public virtual int  CreatedID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'CreatedID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreatedID' instead.", true)]
		public virtual int _createdid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.CreatedOn' property. Also 'createdon' Db Column
        /// </summary>
        /// <value>
        /// The 'CreatedOn'column of this Model is mapped to the 'createdon' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("createdon")]
        [Display(Name="Created On")]
		public virtual DateTime?  CreatedOn { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'CreatedOn' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CreatedOn' instead.", true)]
		public virtual DateTime? _createdon { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ChangedOn' property. Also 'changedon' Db Column
        /// </summary>
        /// <value>
        /// The 'ChangedOn'column of this Model is mapped to the 'changedon' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("changedon")]
        [Display(Name="Changed On")]
		public virtual DateTime?  ChangedOn { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ChangedOn' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ChangedOn' instead.", true)]
		public virtual DateTime? _changedon { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.SalesTypeCode' property. Also 'saletype' Db Column
        /// </summary>
        /// <value>
        /// The 'SalesTypeCode'column of this Model is mapped to the 'saletype' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("saletype")]
        [Display(Name="Sales Type")]
		public virtual string  SalesTypeCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'SalesTypeCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SalesTypeCode' instead.", true)]
		public virtual string _saletype { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.SalesStageCode' property. Also 'salestage' Db Column
        /// </summary>
        /// <value>
        /// The 'SalesStageCode'column of this Model is mapped to the 'salestage' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("salestage")]
        [Display(Name="Sales Stage")]
        [OperaRequired(ErrorMessage = "Sales Stage must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string  SalesStageCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'SalesStageCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SalesStageCode' instead.", true)]
		public virtual string _salestage { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ForcastedClosureDate' property. Also 'fclosedate' Db Column
        /// </summary>
        /// <value>
        /// The 'ForcastedClosureDate'column of this Model is mapped to the 'fclosedate' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("fclosedate")]
        [Display(Name="Forcasted Closure Date")]
        [OperaRequired(ErrorMessage = "Forcasted Closure Date must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime?  ForcastedClosureDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ForcastedClosureDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ForcastedClosureDate' instead.", true)]
		public virtual DateTime? _fclosedate { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ActualClosureDate' property. Also 'aclosedate' Db Column
        /// </summary>
        /// <value>
        /// The 'ActualClosureDate'column of this Model is mapped to the 'aclosedate' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("aclosedate")]
        [Display(Name="Actual Closure Date")]
		public virtual DateTime?  ActualClosureDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ActualClosureDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ActualClosureDate' instead.", true)]
		public virtual DateTime? _aclosedate { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.MainCompetitorCode' property. Also 'competitor' Db Column
        /// </summary>
        /// <value>
        /// The 'MainCompetitorCode'column of this Model is mapped to the 'competitor' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("competitor")]
        [Display(Name="Main Competitor")]
		public virtual string  MainCompetitorCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'MainCompetitorCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'MainCompetitorCode' instead.", true)]
		public virtual string _competitor { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ResultCode' property. Also 'result' Db Column
        /// </summary>
        /// <value>
        /// The 'ResultCode'column of this Model is mapped to the 'result' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("result")]
        [Display(Name="Result")]
		public virtual string  ResultCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ResultCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ResultCode' instead.", true)]
		public virtual string _result { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ReasonCode' property. Also 'reason' Db Column
        /// </summary>
        /// <value>
        /// The 'ReasonCode'column of this Model is mapped to the 'reason' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("reason")]
        [Display(Name="Lost / Won Sale Reason")]
		public virtual string  ReasonCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ReasonCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ReasonCode' instead.", true)]
		public virtual string _reason { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ExpectedShipmentDate' property. Also 'eshipdate' Db Column
        /// </summary>
        /// <value>
        /// The 'ExpectedShipmentDate'column of this Model is mapped to the 'eshipdate' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("eshipdate")]
        [Display(Name="Expected Shipment Date")]
		public virtual DateTime?  ExpectedShipmentDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ExpectedShipmentDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ExpectedShipmentDate' instead.", true)]
		public virtual DateTime? _eshipdate { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.AdditionalValue1' property. Also 'addvalue' Db Column
        /// </summary>
        /// <value>
        /// The 'AdditionalValue1'column of this Model is mapped to the 'addvalue' table column. 
		/// This is an <see cref="decimal"/> type field. 
        /// </value>
        [Column("addvalue")]
        [Display(Name="Additional Value 1")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal  AdditionalValue1 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'AdditionalValue1' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AdditionalValue1' instead.", true)]
		public virtual decimal _addvalue { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ReferralMethodCode' property. Also 'referred' Db Column
        /// </summary>
        /// <value>
        /// The 'ReferralMethodCode'column of this Model is mapped to the 'referred' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("referred")]
        [Display(Name="Referral Method")]
		public virtual string  ReferralMethodCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ReferralMethodCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ReferralMethodCode' instead.", true)]
		public virtual string _referred { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ResellerID' property. Also 'resellerid' Db Column
        /// </summary>
        /// <value>
        /// The 'ResellerID'column of this Model is mapped to the 'resellerid' table column. 
		/// This is an <see cref="int"/> type field. 
        /// </value>
        [Column("resellerid")]
        [Display(Name="Reseller / Agent ID")]
		public virtual int  ResellerID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ResellerID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ResellerID' instead.", true)]
		public virtual int _resellerid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.HistoryText' property. Also 'histtext' Db Column
        /// </summary>
        /// <value>
        /// The 'HistoryText'column of this Model is mapped to the 'histtext' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("histtext")]
        [Display(Name="History Text")]
		public virtual string  HistoryText { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'HistoryText' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'HistoryText' instead.", true)]
		public virtual string _histtext { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField1' property. Also 'lsearch1' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField1'column of this Model is mapped to the 'lsearch1' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch1")]
        [Display(Name="User Defined Search Field 1")]
		public virtual bool  IsSearchField1 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField1' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField1' instead.", true)]
		public virtual bool _lsearch1 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField2' property. Also 'lsearch2' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField2'column of this Model is mapped to the 'lsearch2' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch2")]
        [Display(Name="User Defined Search Field 2")]
		public virtual bool  IsSearchField2 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField2' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField2' instead.", true)]
		public virtual bool _lsearch2 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField3' property. Also 'lsearch3' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField3'column of this Model is mapped to the 'lsearch3' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch3")]
        [Display(Name="User Defined Search Field 3")]
		public virtual bool  IsSearchField3 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField3' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField3' instead.", true)]
		public virtual bool _lsearch3 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField4' property. Also 'lsearch4' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField4'column of this Model is mapped to the 'lsearch4' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch4")]
        [Display(Name="User Defined Search Field 4")]
		public virtual bool  IsSearchField4 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField4' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField4' instead.", true)]
		public virtual bool _lsearch4 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField5' property. Also 'lsearch5' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField5'column of this Model is mapped to the 'lsearch5' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch5")]
        [Display(Name="User Defined Search Field 5")]
		public virtual bool  IsSearchField5 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField5' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField5' instead.", true)]
		public virtual bool _lsearch5 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField6' property. Also 'lsearch6' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField6'column of this Model is mapped to the 'lsearch6' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch6")]
        [Display(Name="User Defined Search Field 6")]
		public virtual bool  IsSearchField6 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField6' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField6' instead.", true)]
		public virtual bool _lsearch6 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField7' property. Also 'lsearch7' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField7'column of this Model is mapped to the 'lsearch7' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch7")]
        [Display(Name="User Defined Search Field 7")]
		public virtual bool  IsSearchField7 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField7' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField7' instead.", true)]
		public virtual bool _lsearch7 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField8' property. Also 'lsearch8' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField8'column of this Model is mapped to the 'lsearch8' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch8")]
        [Display(Name="User Defined Search Field 8")]
		public virtual bool  IsSearchField8 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField8' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField8' instead.", true)]
		public virtual bool _lsearch8 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField9' property. Also 'lsearch9' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField9'column of this Model is mapped to the 'lsearch9' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch9")]
        [Display(Name="User Defined Search Field 9")]
		public virtual bool  IsSearchField9 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField9' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField9' instead.", true)]
		public virtual bool _lsearch9 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField10' property. Also 'lsearch10' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField10'column of this Model is mapped to the 'lsearch10' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch10")]
        [Display(Name="User Defined Search Field 10")]
		public virtual bool  IsSearchField10 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField10' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField10' instead.", true)]
		public virtual bool _lsearch10 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField11' property. Also 'lsearch11' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField11'column of this Model is mapped to the 'lsearch11' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch11")]
        [Display(Name="User Defined Search Field 11")]
		public virtual bool  IsSearchField11 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField11' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField11' instead.", true)]
		public virtual bool _lsearch11 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField12' property. Also 'lsearch12' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField12'column of this Model is mapped to the 'lsearch12' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch12")]
        [Display(Name="User Defined Search Field 12")]
		public virtual bool  IsSearchField12 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField12' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField12' instead.", true)]
		public virtual bool _lsearch12 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField13' property. Also 'lsearch13' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField13'column of this Model is mapped to the 'lsearch13' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch13")]
        [Display(Name="User Defined Search Field 13")]
		public virtual bool  IsSearchField13 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField13' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField13' instead.", true)]
		public virtual bool _lsearch13 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField14' property. Also 'lsearch14' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField14'column of this Model is mapped to the 'lsearch14' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch14")]
        [Display(Name="User Defined Search Field 14")]
		public virtual bool  IsSearchField14 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField14' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField14' instead.", true)]
		public virtual bool _lsearch14 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField15' property. Also 'lsearch15' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField15'column of this Model is mapped to the 'lsearch15' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch15")]
        [Display(Name="User Defined Search Field 15")]
		public virtual bool  IsSearchField15 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField15' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField15' instead.", true)]
		public virtual bool _lsearch15 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField16' property. Also 'lsearch16' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField16'column of this Model is mapped to the 'lsearch16' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch16")]
        [Display(Name="User Defined Search Field 16")]
		public virtual bool  IsSearchField16 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField16' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField16' instead.", true)]
		public virtual bool _lsearch16 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField17' property. Also 'lsearch17' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField17'column of this Model is mapped to the 'lsearch17' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch17")]
        [Display(Name="User Defined Search Field 17")]
		public virtual bool  IsSearchField17 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField17' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField17' instead.", true)]
		public virtual bool _lsearch17 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField18' property. Also 'lsearch18' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField18'column of this Model is mapped to the 'lsearch18' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch18")]
        [Display(Name="User Defined Search Field 18")]
		public virtual bool  IsSearchField18 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField18' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField18' instead.", true)]
		public virtual bool _lsearch18 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField19' property. Also 'lsearch19' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField19'column of this Model is mapped to the 'lsearch19' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch19")]
        [Display(Name="User Defined Search Field 19")]
		public virtual bool  IsSearchField19 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField19' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField19' instead.", true)]
		public virtual bool _lsearch19 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsSearchField20' property. Also 'lsearch20' Db Column
        /// </summary>
        /// <value>
        /// The 'IsSearchField20'column of this Model is mapped to the 'lsearch20' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lsearch20")]
        [Display(Name="User Defined Search Field 20")]
		public virtual bool  IsSearchField20 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsSearchField20' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSearchField20' instead.", true)]
		public virtual bool _lsearch20 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField1' property. Also 'cudf1' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField1'column of this Model is mapped to the 'cudf1' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf1")]
        [Display(Name="User Field 1 ")]
		public virtual string  UserDefinedField1 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField1' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField1' instead.", true)]
		public virtual string _cudf1 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField2' property. Also 'cudf2' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField2'column of this Model is mapped to the 'cudf2' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf2")]
        [Display(Name="User Field 2 ")]
		public virtual string  UserDefinedField2 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField2' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField2' instead.", true)]
		public virtual string _cudf2 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField3' property. Also 'cudf3' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField3'column of this Model is mapped to the 'cudf3' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf3")]
        [Display(Name="User Field 3 ")]
		public virtual string  UserDefinedField3 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField3' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField3' instead.", true)]
		public virtual string _cudf3 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField4' property. Also 'cudf4' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField4'column of this Model is mapped to the 'cudf4' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf4")]
        [Display(Name="User Field 4 ")]
		public virtual string  UserDefinedField4 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField4' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField4' instead.", true)]
		public virtual string _cudf4 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField5' property. Also 'cudf5' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField5'column of this Model is mapped to the 'cudf5' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf5")]
        [Display(Name="User Field 5 ")]
		public virtual string  UserDefinedField5 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField5' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField5' instead.", true)]
		public virtual string _cudf5 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField6' property. Also 'cudf6' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField6'column of this Model is mapped to the 'cudf6' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf6")]
        [Display(Name="User Field 6 ")]
		public virtual string  UserDefinedField6 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField6' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField6' instead.", true)]
		public virtual string _cudf6 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField7' property. Also 'cudf7' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField7'column of this Model is mapped to the 'cudf7' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf7")]
        [Display(Name="User Field 7 ")]
		public virtual string  UserDefinedField7 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField7' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField7' instead.", true)]
		public virtual string _cudf7 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.UserDefinedField8' property. Also 'cudf8' Db Column
        /// </summary>
        /// <value>
        /// The 'UserDefinedField8'column of this Model is mapped to the 'cudf8' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("cudf8")]
        [Display(Name="User Field 8 ")]
		public virtual string  UserDefinedField8 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'UserDefinedField8' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'UserDefinedField8' instead.", true)]
		public virtual string _cudf8 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsInstallationProject' property. Also 'lproject' Db Column
        /// </summary>
        /// <value>
        /// The 'IsInstallationProject'column of this Model is mapped to the 'lproject' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("lproject")]
        [Display(Name="Installation Project")]
		public virtual bool  IsInstallationProject { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsInstallationProject' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsInstallationProject' instead.", true)]
		public virtual bool _lproject { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.NextChaseDate' property. Also 'nextchase' Db Column
        /// </summary>
        /// <value>
        /// The 'NextChaseDate'column of this Model is mapped to the 'nextchase' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("nextchase")]
        [Display(Name="Next Chase Date")]
		public virtual DateTime?  NextChaseDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'NextChaseDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NextChaseDate' instead.", true)]
		public virtual DateTime? _nextchase { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.LastChaseDate' property. Also 'lastchase' Db Column
        /// </summary>
        /// <value>
        /// The 'LastChaseDate'column of this Model is mapped to the 'lastchase' table column. 
		/// This is an <see cref="Nullable<DateTime>"/> type field. 
        /// </value>
        [Column("lastchase")]
        [Display(Name="Last Chase Date")]
		public virtual DateTime?  LastChaseDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'LastChaseDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'LastChaseDate' instead.", true)]
		public virtual DateTime? _lastchase { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsExcludeFromPipeline' property. Also 'pipeexcl' Db Column
        /// </summary>
        /// <value>
        /// The 'IsExcludeFromPipeline'column of this Model is mapped to the 'pipeexcl' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("pipeexcl")]
        [Display(Name="Exclude From Pipeline")]
		public virtual bool  IsExcludeFromPipeline { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsExcludeFromPipeline' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsExcludeFromPipeline' instead.", true)]
		public virtual bool _pipeexcl { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.AdditionalValue2' property. Also 'addvalue2' Db Column
        /// </summary>
        /// <value>
        /// The 'AdditionalValue2'column of this Model is mapped to the 'addvalue2' table column. 
		/// This is an <see cref="decimal"/> type field. 
        /// </value>
        [Column("addvalue2")]
        [Display(Name="Additional Value 2")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal  AdditionalValue2 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'AdditionalValue2' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AdditionalValue2' instead.", true)]
		public virtual decimal _addvalue2 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.AdditionalValue3' property. Also 'addvalue3' Db Column
        /// </summary>
        /// <value>
        /// The 'AdditionalValue3'column of this Model is mapped to the 'addvalue3' table column. 
		/// This is an <see cref="decimal"/> type field. 
        /// </value>
        [Column("addvalue3")]
        [Display(Name="Additional Value 3")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal  AdditionalValue3 { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'AdditionalValue3' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AdditionalValue3' instead.", true)]
		public virtual decimal _addvalue3 { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.IsExcludeQuoteValues' property. Also 'exclquotes' Db Column
        /// </summary>
        /// <value>
        /// The 'IsExcludeQuoteValues'column of this Model is mapped to the 'exclquotes' table column. 
		/// This is an <see cref="bool"/> type field. 
        /// </value>
        [Column("exclquotes")]
        [Display(Name="Exclude Quote Values")]
		public virtual bool  IsExcludeQuoteValues { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'IsExcludeQuoteValues' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsExcludeQuoteValues' instead.", true)]
		public virtual bool _exclquotes { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.JobCostingJob' property. Also 'jjob' Db Column
        /// </summary>
        /// <value>
        /// The 'JobCostingJob'column of this Model is mapped to the 'jjob' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("jjob")]
        [Display(Name="Job Costing Job")]
		public virtual string  JobCostingJob { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'JobCostingJob' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobCostingJob' instead.", true)]
		public virtual string _jjob { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.JobCostingPhase' property. Also 'jphase' Db Column
        /// </summary>
        /// <value>
        /// The 'JobCostingPhase'column of this Model is mapped to the 'jphase' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("jphase")]
        [Display(Name="Job Costing Phase")]
		public virtual string  JobCostingPhase { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'JobCostingPhase' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobCostingPhase' instead.", true)]
		public virtual string _jphase { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.JobCostingCostCode' property. Also 'jccode' Db Column
        /// </summary>
        /// <value>
        /// The 'JobCostingCostCode'column of this Model is mapped to the 'jccode' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("jccode")]
        [Display(Name="Job Costing Cost Code")]
		public virtual string  JobCostingCostCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'JobCostingCostCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobCostingCostCode' instead.", true)]
		public virtual string _jccode { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.JobCostingLine' property. Also 'jline' Db Column
        /// </summary>
        /// <value>
        /// The 'JobCostingLine'column of this Model is mapped to the 'jline' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("jline")]
        [Display(Name="Job Costing Line")]
		public virtual string  JobCostingLine { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'JobCostingLine' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobCostingLine' instead.", true)]
		public virtual string _jline { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.JobCostingLineID' property. Also 'jid' Db Column
        /// </summary>
        /// <value>
        /// The 'JobCostingLineID'column of this Model is mapped to the 'jid' table column. 
		/// This is an <see cref="decimal"/> type field. 
        /// </value>
        [Column("jid")]
        [Display(Name="Job Costing Line Id")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal  JobCostingLineID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'JobCostingLineID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'JobCostingLineID' instead.", true)]
		public virtual decimal _jid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.ServiceAreaCode' property. Also 'servarea' Db Column
        /// </summary>
        /// <value>
        /// The 'ServiceAreaCode'column of this Model is mapped to the 'servarea' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("servarea")]
        [Display(Name="Service Area")]
		public virtual string  ServiceAreaCode { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'ServiceAreaCode' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ServiceAreaCode' instead.", true)]
		public virtual string _servarea { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.NotificationMessageID' property. Also 'n_msgid' Db Column
        /// </summary>
        /// <value>
        /// The 'NotificationMessageID'column of this Model is mapped to the 'n_msgid' table column. 
		/// This is an <see cref="string"/> type field. 
        /// </value>
        [Column("n_msgid")]
        [Display(Name="Notification Message ID")]
		public virtual string  NotificationMessageID { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'NotificationMessageID' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'NotificationMessageID' instead.", true)]
		public virtual string _n_msgid { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.RecordCreationDate' property. Also 'datecreated' Db Column
        /// </summary>
        /// <value>
        /// The 'RecordCreationDate'column of this Model is mapped to the 'datecreated' table column. 
		/// This is an <see cref="DateTime"/> type field. 
        /// </value>
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime  RecordCreationDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'RecordCreationDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.RecordLastModifiedDate' property. Also 'datemodified' Db Column
        /// </summary>
        /// <value>
        /// The 'RecordLastModifiedDate'column of this Model is mapped to the 'datemodified' table column. 
		/// This is an <see cref="DateTime"/> type field. 
        /// </value>
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime  RecordLastModifiedDate { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'RecordLastModifiedDate' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
        /// Gets or sets the value of the  'CRMSalesProject.RecordStatus' property. Also 'state' Db Column
        /// </summary>
        /// <value>
        /// The 'RecordStatus'column of this Model is mapped to the 'state' table column. 
		/// This is an <see cref="short"/> type field. 
        /// </value>
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short  RecordStatus { get; set; } 

		/// <summary>
        /// This property is obsolete, use property 'RecordStatus' instaed.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		#endregion

		#region CRMSalesProject_Relationships

		/// <summary>
        /// Provides access to the collection of all CRMNote object plus a check to confirm that they are all
        /// correctly associated with this parent object by comparing the appropriate foreign key fields.
        /// </summary>
        [Display(Name="Collection of Notes")]
        public virtual ICollection<CRMNote> CRMNotes { get; set; }

        /// <summary>
        /// Provides access to the collection of all SOPHeader object plus a check to confirm that they are all
        /// correctly associated with this parent object by comparing the appropriate foreign key fields.
        /// </summary>
        [Display(Name="Collection of Headers")]
        public virtual ICollection<SOPHeader> SOPHeaders { get; set; }

        /// <summary>
        /// Provides access to the collection of all CRMActivity object plus a check to confirm that they are all
        /// correctly associated with this parent object by comparing the appropriate foreign key fields.
        /// </summary>
        [Display(Name="Collection of Activities")]
        public virtual ICollection<CRMActivity> CRMActivities { get; set; }

        /// <summary>
        /// Provides access to the CRMContact object that this CRMSalesProject object has a relationship with
        /// based on the foreign key field.
        /// </summary>
        [Display(Name="Contact Detail")]
        public virtual CRMContact CRMContact { get; set; }

        /// <summary>
        /// Provides access to the CRMSalesOppResultReason object that this CRMSalesProject object has a relationship with
        /// based on the foreign key field.
        /// </summary>
        [Display(Name="Opp Result Reason")]
        public virtual CRMSalesOppResultReason CRMSalesOppResultReason { get; set; }

        /// <summary>
        /// Provides access to the CRMSalesStage object that this CRMSalesProject object has a relationship with
        /// based on the foreign key field.
        /// </summary>
        [Display(Name="Sales Stage")]
        public virtual CRMSalesStage CRMSalesStage { get; set; }

        /// <summary>
        /// Provides access to the CRMSalesType object that this CRMSalesProject object has a relationship with
        /// based on the foreign key field.
        /// </summary>
        [Display(Name="Sales Opp.Type")]
        public virtual CRMSalesType CRMSalesType { get; set; }


		#endregion

		#region CRMSalesProject_ComputedProperties

        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The values are 1 for Active, 2 for Deleted and 3 for Transaction.
                // SetDefaultValues relies on the same value 1 when it marks a new record active.
                const short recordStatusTypeActiveValue = 1;
                const short recordStatusTypeDeletedValue = 2;
                const short recordStatusTypeTransactionValue = 3;

                // Any stored value other than 1, 2 or 3, including 0 on a record built without
                // defaults, reads as UnknownType.
                if(RecordStatus == recordStatusTypeActiveValue)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == recordStatusTypeDeletedValue)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == recordStatusTypeTransactionValue)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted can be written through this property. Setting Transaction or
            // UnknownType leaves RecordStatus unchanged. The value 3 can only be stored by
            // assigning RecordStatus directly.
            set
            {
                // There is no default branch, so an unlisted enum value is ignored without an
                // error.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // This must match recordStatusTypeActiveValue in the getter, so that a
                        // value written here reads back as Active.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        // This must match recordStatusTypeDeletedValue in the getter, so that a
                        // value written here reads back as Deleted.
                        RecordStatus = 2;
                        break;
                }
            }
        }

        #endregion

        #region Copy

        /// <summary>
        /// Class used to perform table record copying.
        /// </summary>
        public class CRMSalesProjectCopyRecordRequest
        {
            /// <summary> The parent entity that is the template for the copy. </summary>
            private CRMSalesProject ParentEntity { get; set; }
            /// <summary> The template entity that will recieve the copy. </summary>
            private CRMSalesProject TemplateSalesAccount { get; set; }
            /// <summary> The list of fields to be included in the copy. </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary> The list of fields to be excluded from the copy. </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Initializes a new instance of the <see cref="CRMSalesProjectCopyRecordRequest"/> class.
            /// </summary>
            /// <param name="entity">The entity / record that will be the template for the copy.</param>
            public CRMSalesProjectCopyRecordRequest(CRMSalesProject entity)
            {
                // Only the reference to the source entity is kept here. Its field values are read
                // when Into runs, not when the request is created.
                ParentEntity = entity;
            }

            /// <summary>
            /// Sets the fields to be included in the copy.
            /// </summary>
            /// <param name="field">The first field.</param>
            /// <param name="fields">The additional fields.</param>
            /// <returns>Returns itself.</returns>
            public CRMSalesProjectCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole include list rather than adding to it. With chained
                // calls, only the last WithFields call counts. The separate first parameter means
                // at least one field must always be named.
                IncludedFields = fields.ToList();
                // The required first field is added after the params array, so the list order
                // differs from the argument order. Into only checks whether a field is in the
                // list, so the order has no effect. A duplicate field is harmless.
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Sets the fields to be excluded from the copy.
            /// </summary>
            /// <param name="field">The first field.</param>
            /// <param name="fields">The additional fields.</param>
            /// <returns>Returns itself.</returns>
            public CRMSalesProjectCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the whole exclude list, so only the last ExceptFields call
                // counts.
                ExcludedFields = fields.ToList();
                // The order and any duplicates do not matter, because Into only tests whether a
                // field is in the list.
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Performs the copy into the specified object.
            /// </summary>
            /// <param name="template">The template to be populated with the copied values.</param>
            public void Into(CRMSalesProject template)
            {
                // Every field follows the same rule. A field is copied when it is not excluded,
                // and either the include list is empty or the include list names it. Exclusion
                // wins when a field is in both lists. With no lists set, every listed field is
                // copied. For example, WithFields(Notes, Description) together with
                // ExceptFields(Notes) copies only Description.
                if (!ExcludedFields.Contains(Fields.ActualClosureDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActualClosureDate)))
                    template.ActualClosureDate = ParentEntity.ActualClosureDate;

                if (!ExcludedFields.Contains(Fields.AdditionalValue1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalValue1)))
                    template.AdditionalValue1 = ParentEntity.AdditionalValue1;

                if (!ExcludedFields.Contains(Fields.AdditionalValue2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalValue2)))
                    template.AdditionalValue2 = ParentEntity.AdditionalValue2;

                if (!ExcludedFields.Contains(Fields.AdditionalValue3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AdditionalValue3)))
                    template.AdditionalValue3 = ParentEntity.AdditionalValue3;

                // ChangedOn and CreatedOn are copied like any other data field. They are separate
                // from RecordCreationDate and RecordLastModifiedDate, which Into never copies.
                if (!ExcludedFields.Contains(Fields.ChangedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChangedOn)))
                    template.ChangedOn = ParentEntity.ChangedOn;

                if (!ExcludedFields.Contains(Fields.ContactGroupID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactGroupID)))
                    template.ContactGroupID = ParentEntity.ContactGroupID;

                // This copies only the ContactID value. The CRMContact navigation property and the
                // note, order and activity collections are never copied.
                if (!ExcludedFields.Contains(Fields.ContactID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContactID)))
                    template.ContactID = ParentEntity.ContactID;

                if (!ExcludedFields.Contains(Fields.CreatedID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedID)))
                    template.CreatedID = ParentEntity.CreatedID;

                if (!ExcludedFields.Contains(Fields.CreatedOn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreatedOn)))
                    template.CreatedOn = ParentEntity.CreatedOn;

                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if (!ExcludedFields.Contains(Fields.ExpectedShipmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExpectedShipmentDate)))
                    template.ExpectedShipmentDate = ParentEntity.ExpectedShipmentDate;

                if (!ExcludedFields.Contains(Fields.ForcastedClosureDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForcastedClosureDate)))
                    template.ForcastedClosureDate = ParentEntity.ForcastedClosureDate;

                if (!ExcludedFields.Contains(Fields.HistoryText) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HistoryText)))
                    template.HistoryText = ParentEntity.HistoryText;

                if (!ExcludedFields.Contains(Fields.IsExcludeFromPipeline) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsExcludeFromPipeline)))
                    template.IsExcludeFromPipeline = ParentEntity.IsExcludeFromPipeline;

                if (!ExcludedFields.Contains(Fields.IsExcludeQuoteValues) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsExcludeQuoteValues)))
                    template.IsExcludeQuoteValues = ParentEntity.IsExcludeQuoteValues;

                if (!ExcludedFields.Contains(Fields.IsInstallationProject) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsInstallationProject)))
                    template.IsInstallationProject = ParentEntity.IsInstallationProject;

                if (!ExcludedFields.Contains(Fields.IsSearchField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField1)))
                    template.IsSearchField1 = ParentEntity.IsSearchField1;

                if (!ExcludedFields.Contains(Fields.IsSearchField10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField10)))
                    template.IsSearchField10 = ParentEntity.IsSearchField10;

                if (!ExcludedFields.Contains(Fields.IsSearchField11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField11)))
                    template.IsSearchField11 = ParentEntity.IsSearchField11;

                if (!ExcludedFields.Contains(Fields.IsSearchField12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField12)))
                    template.IsSearchField12 = ParentEntity.IsSearchField12;

                if (!ExcludedFields.Contains(Fields.IsSearchField13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField13)))
                    template.IsSearchField13 = ParentEntity.IsSearchField13;

                if (!ExcludedFields.Contains(Fields.IsSearchField14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField14)))
                    template.IsSearchField14 = ParentEntity.IsSearchField14;

                if (!ExcludedFields.Contains(Fields.IsSearchField15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField15)))
                    template.IsSearchField15 = ParentEntity.IsSearchField15;

                if (!ExcludedFields.Contains(Fields.IsSearchField16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField16)))
                    template.IsSearchField16 = ParentEntity.IsSearchField16;

                if (!ExcludedFields.Contains(Fields.IsSearchField17) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField17)))
                    template.IsSearchField17 = ParentEntity.IsSearchField17;

                if (!ExcludedFields.Contains(Fields.IsSearchField18) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField18)))
                    template.IsSearchField18 = ParentEntity.IsSearchField18;

                if (!ExcludedFields.Contains(Fields.IsSearchField19) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField19)))
                    template.IsSearchField19 = ParentEntity.IsSearchField19;

                if (!ExcludedFields.Contains(Fields.IsSearchField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField2)))
                    template.IsSearchField2 = ParentEntity.IsSearchField2;

                if (!ExcludedFields.Contains(Fields.IsSearchField20) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField20)))
                    template.IsSearchField20 = ParentEntity.IsSearchField20;

                if (!ExcludedFields.Contains(Fields.IsSearchField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField3)))
                    template.IsSearchField3 = ParentEntity.IsSearchField3;

                if (!ExcludedFields.Contains(Fields.IsSearchField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField4)))
                    template.IsSearchField4 = ParentEntity.IsSearchField4;

                if (!ExcludedFields.Contains(Fields.IsSearchField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField5)))
                    template.IsSearchField5 = ParentEntity.IsSearchField5;

                if (!ExcludedFields.Contains(Fields.IsSearchField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField6)))
                    template.IsSearchField6 = ParentEntity.IsSearchField6;

                if (!ExcludedFields.Contains(Fields.IsSearchField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField7)))
                    template.IsSearchField7 = ParentEntity.IsSearchField7;

                if (!ExcludedFields.Contains(Fields.IsSearchField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField8)))
                    template.IsSearchField8 = ParentEntity.IsSearchField8;

                if (!ExcludedFields.Contains(Fields.IsSearchField9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSearchField9)))
                    template.IsSearchField9 = ParentEntity.IsSearchField9;

                if (!ExcludedFields.Contains(Fields.JobCostingCostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingCostCode)))
                    template.JobCostingCostCode = ParentEntity.JobCostingCostCode;

                if (!ExcludedFields.Contains(Fields.JobCostingJob) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingJob)))
                    template.JobCostingJob = ParentEntity.JobCostingJob;

                if (!ExcludedFields.Contains(Fields.JobCostingLine) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingLine)))
                    template.JobCostingLine = ParentEntity.JobCostingLine;

                if (!ExcludedFields.Contains(Fields.JobCostingLineID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingLineID)))
                    template.JobCostingLineID = ParentEntity.JobCostingLineID;

                if (!ExcludedFields.Contains(Fields.JobCostingPhase) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JobCostingPhase)))
                    template.JobCostingPhase = ParentEntity.JobCostingPhase;

                if (!ExcludedFields.Contains(Fields.LastChaseDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastChaseDate)))
                    template.LastChaseDate = ParentEntity.LastChaseDate;

                if (!ExcludedFields.Contains(Fields.MainCompetitorCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MainCompetitorCode)))
                    template.MainCompetitorCode = ParentEntity.MainCompetitorCode;

                if (!ExcludedFields.Contains(Fields.NextChaseDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextChaseDate)))
                    template.NextChaseDate = ParentEntity.NextChaseDate;

                if (!ExcludedFields.Contains(Fields.Notes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Notes)))
                    template.Notes = ParentEntity.Notes;

                if (!ExcludedFields.Contains(Fields.NotificationMessageID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotificationMessageID)))
                    template.NotificationMessageID = ParentEntity.NotificationMessageID;

                if (!ExcludedFields.Contains(Fields.OwnerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OwnerID)))
                    template.OwnerID = ParentEntity.OwnerID;

                // The value is copied without a range check. A source value outside 1 to 100
                // carries over and will fail validation on the target the same way.
                if (!ExcludedFields.Contains(Fields.PercentageChanceOfClosure) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageChanceOfClosure)))
                    template.PercentageChanceOfClosure = ParentEntity.PercentageChanceOfClosure;

                if (!ExcludedFields.Contains(Fields.ReasonCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReasonCode)))
                    template.ReasonCode = ParentEntity.ReasonCode;

                // The raw status is copied by default. A copy of a deleted source comes out
                // deleted unless RecordStatus is excluded or set again afterwards.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.ReferralMethodCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReferralMethodCode)))
                    template.ReferralMethodCode = ParentEntity.ReferralMethodCode;

                if (!ExcludedFields.Contains(Fields.ResellerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResellerID)))
                    template.ResellerID = ParentEntity.ResellerID;

                if (!ExcludedFields.Contains(Fields.ResultCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResultCode)))
                    template.ResultCode = ParentEntity.ResultCode;

                // The project code is copied by default. A copy therefore has the same code as its
                // source unless SalesProjectCode is excluded or changed before saving.
                if (!ExcludedFields.Contains(Fields.SalesProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesProjectCode)))
                    template.SalesProjectCode = ParentEntity.SalesProjectCode;

                // The primary key is copied by default as well. This overwrites any new key the
                // target already had, so new records usually need SalesProjectID in the exclude
                // list.
                if (!ExcludedFields.Contains(Fields.SalesProjectID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesProjectID)))
                    template.SalesProjectID = ParentEntity.SalesProjectID;

                if (!ExcludedFields.Contains(Fields.SalesStageCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesStageCode)))
                    template.SalesStageCode = ParentEntity.SalesStageCode;

                if (!ExcludedFields.Contains(Fields.SalesTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesTypeCode)))
                    template.SalesTypeCode = ParentEntity.SalesTypeCode;

                if (!ExcludedFields.Contains(Fields.ServiceAreaCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ServiceAreaCode)))
                    template.ServiceAreaCode = ParentEntity.ServiceAreaCode;

                if (!ExcludedFields.Contains(Fields.UserDefinedField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField1)))
                    template.UserDefinedField1 = ParentEntity.UserDefinedField1;

                if (!ExcludedFields.Contains(Fields.UserDefinedField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField2)))
                    template.UserDefinedField2 = ParentEntity.UserDefinedField2;

                if (!ExcludedFields.Contains(Fields.UserDefinedField3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField3)))
                    template.UserDefinedField3 = ParentEntity.UserDefinedField3;

                if (!ExcludedFields.Contains(Fields.UserDefinedField4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField4)))
                    template.UserDefinedField4 = ParentEntity.UserDefinedField4;

                if (!ExcludedFields.Contains(Fields.UserDefinedField5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField5)))
                    template.UserDefinedField5 = ParentEntity.UserDefinedField5;

                if (!ExcludedFields.Contains(Fields.UserDefinedField6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField6)))
                    template.UserDefinedField6 = ParentEntity.UserDefinedField6;

                if (!ExcludedFields.Contains(Fields.UserDefinedField7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField7)))
                    template.UserDefinedField7 = ParentEntity.UserDefinedField7;

                if (!ExcludedFields.Contains(Fields.UserDefinedField8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserDefinedField8)))
                    template.UserDefinedField8 = ParentEntity.UserDefinedField8;
            }

            /// <summary>
            /// Copies this CRMSalesProject into a new instance of CRMSalesProject.
            /// </summary>
            /// <returns>Returns the new CRMSalesProject.</returns>
            public CRMSalesProject AsCRMSalesProject()
            {
        		// The new entity is created through the source's context when there is one, so the
        		// copy is tied to the same database.
        		CRMSalesProject newEntity;

	            // Without a context, the plain constructor is used. That leaves uncopied strings
	            // null, gives no new id, and sets no audit dates.
	            if (ParentEntity.ParentContext != null)
					newEntity = ((Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCRMSalesProject(false, true);
	            else
					newEntity = new CRMSalesProject();

                // Copying runs after creation, so the include and exclude rules apply on top of
                // whatever the creation step set. A copied SalesProjectID replaces any key
                // assigned during creation.
                Into(newEntity);

                // The returned entity is not added or saved by this method. The caller decides
                // whether to persist it.
                return newEntity;
            }

        }

        /// <summary>
        /// Enumeration of fields used in copying.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Field Names: 'CRMSalesProject.ActualClosureDate', 'aclosedate' Db Column
			///  is mapped to the 'ActualClosureDate' property. 
            /// </summary>
            ActualClosureDate,
            /// <summary>
            /// Field Names: 'CRMSalesProject.AdditionalValue1', 'addvalue' Db Column
			///  is mapped to the 'AdditionalValue1' property. 
            /// </summary>
            AdditionalValue1,
            /// <summary>
            /// Field Names: 'CRMSalesProject.AdditionalValue2', 'addvalue2' Db Column
			///  is mapped to the 'AdditionalValue2' property. 
            /// </summary>
            AdditionalValue2,
            /// <summary>
            /// Field Names: 'CRMSalesProject.AdditionalValue3', 'addvalue3' Db Column
			///  is mapped to the 'AdditionalValue3' property. 
            /// </summary>
            AdditionalValue3,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ChangedOn', 'changedon' Db Column
			///  is mapped to the 'ChangedOn' property. 
            /// </summary>
            ChangedOn,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ContactGroupID', 'groupid' Db Column
			///  is mapped to the 'ContactGroupID' property. 
            /// </summary>
            ContactGroupID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ContactID', 'contid' Db Column
			///  is mapped to the 'ContactID' property. 
            /// </summary>
            ContactID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.CreatedID', 'createdid' Db Column
			///  is mapped to the 'CreatedID' property. 
            /// </summary>
            CreatedID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.CreatedOn', 'createdon' Db Column
			///  is mapped to the 'CreatedOn' property. 
            /// </summary>
            CreatedOn,
            /// <summary>
            /// Field Names: 'CRMSalesProject.Description', 'projdesc' Db Column
			///  is mapped to the 'Description' property. 
            /// </summary>
            Description,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ExpectedShipmentDate', 'eshipdate' Db Column
			///  is mapped to the 'ExpectedShipmentDate' property. 
            /// </summary>
            ExpectedShipmentDate,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ForcastedClosureDate', 'fclosedate' Db Column
			///  is mapped to the 'ForcastedClosureDate' property. 
            /// </summary>
            ForcastedClosureDate,
            /// <summary>
            /// Field Names: 'CRMSalesProject.HistoryText', 'histtext' Db Column
			///  is mapped to the 'HistoryText' property. 
            /// </summary>
            HistoryText,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsExcludeFromPipeline', 'pipeexcl' Db Column
			///  is mapped to the 'IsExcludeFromPipeline' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsExcludeFromPipeline,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsExcludeQuoteValues', 'exclquotes' Db Column
			///  is mapped to the 'IsExcludeQuoteValues' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsExcludeQuoteValues,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsInstallationProject', 'lproject' Db Column
			///  is mapped to the 'IsInstallationProject' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsInstallationProject,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField1', 'lsearch1' Db Column
			///  is mapped to the 'IsSearchField1' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField1,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField10', 'lsearch10' Db Column
			///  is mapped to the 'IsSearchField10' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField10,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField11', 'lsearch11' Db Column
			///  is mapped to the 'IsSearchField11' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField11,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField12', 'lsearch12' Db Column
			///  is mapped to the 'IsSearchField12' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField12,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField13', 'lsearch13' Db Column
			///  is mapped to the 'IsSearchField13' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField13,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField14', 'lsearch14' Db Column
			///  is mapped to the 'IsSearchField14' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField14,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField15', 'lsearch15' Db Column
			///  is mapped to the 'IsSearchField15' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField15,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField16', 'lsearch16' Db Column
			///  is mapped to the 'IsSearchField16' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField16,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField17', 'lsearch17' Db Column
			///  is mapped to the 'IsSearchField17' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField17,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField18', 'lsearch18' Db Column
			///  is mapped to the 'IsSearchField18' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField18,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField19', 'lsearch19' Db Column
			///  is mapped to the 'IsSearchField19' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField19,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField2', 'lsearch2' Db Column
			///  is mapped to the 'IsSearchField2' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField2,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField20', 'lsearch20' Db Column
			///  is mapped to the 'IsSearchField20' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField20,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField3', 'lsearch3' Db Column
			///  is mapped to the 'IsSearchField3' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField3,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField4', 'lsearch4' Db Column
			///  is mapped to the 'IsSearchField4' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField4,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField5', 'lsearch5' Db Column
			///  is mapped to the 'IsSearchField5' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField5,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField6', 'lsearch6' Db Column
			///  is mapped to the 'IsSearchField6' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField6,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField7', 'lsearch7' Db Column
			///  is mapped to the 'IsSearchField7' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField7,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField8', 'lsearch8' Db Column
			///  is mapped to the 'IsSearchField8' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField8,
            /// <summary>
            /// Field Names: 'CRMSalesProject.IsSearchField9', 'lsearch9' Db Column
			///  is mapped to the 'IsSearchField9' property. 
			/// This is an <see cref="bool"/> type field. 
            /// </summary>
            IsSearchField9,
            /// <summary>
            /// Field Names: 'CRMSalesProject.JobCostingCostCode', 'jccode' Db Column
			///  is mapped to the 'JobCostingCostCode' property. 
            /// </summary>
            JobCostingCostCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.JobCostingJob', 'jjob' Db Column
			///  is mapped to the 'JobCostingJob' property. 
            /// </summary>
            JobCostingJob,
            /// <summary>
            /// Field Names: 'CRMSalesProject.JobCostingLine', 'jline' Db Column
			///  is mapped to the 'JobCostingLine' property. 
            /// </summary>
            JobCostingLine,
            /// <summary>
            /// Field Names: 'CRMSalesProject.JobCostingLineID', 'jid' Db Column
			///  is mapped to the 'JobCostingLineID' property. 
			/// This is an <see cref="decimal"/> type field. 
            /// </summary>
            JobCostingLineID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.JobCostingPhase', 'jphase' Db Column
			///  is mapped to the 'JobCostingPhase' property. 
            /// </summary>
            JobCostingPhase,
            /// <summary>
            /// Field Names: 'CRMSalesProject.LastChaseDate', 'lastchase' Db Column
			///  is mapped to the 'LastChaseDate' property. 
            /// </summary>
            LastChaseDate,
            /// <summary>
            /// Field Names: 'CRMSalesProject.MainCompetitorCode', 'competitor' Db Column
			///  is mapped to the 'MainCompetitorCode' property. 
            /// </summary>
            MainCompetitorCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.NextChaseDate', 'nextchase' Db Column
			///  is mapped to the 'NextChaseDate' property. 
            /// </summary>
            NextChaseDate,
            /// <summary>
            /// Field Names: 'CRMSalesProject.Notes', 'projnotes' Db Column
			///  is mapped to the 'Notes' property. 
            /// </summary>
            Notes,
            /// <summary>
            /// Field Names: 'CRMSalesProject.NotificationMessageID', 'n_msgid' Db Column
			///  is mapped to the 'NotificationMessageID' property. 
            /// </summary>
            NotificationMessageID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.OwnerID', 'ownerid' Db Column
			///  is mapped to the 'OwnerID' property. 
            /// </summary>
            OwnerID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.PercentageChanceOfClosure', 'percentage' Db Column
			///  is mapped to the 'PercentageChanceOfClosure' property. 
			/// This is an <see cref="decimal"/> type field. 
            /// </summary>
            PercentageChanceOfClosure,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ReasonCode', 'reason' Db Column
			///  is mapped to the 'ReasonCode' property. 
            /// </summary>
            ReasonCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.RecordStatus', 'state' Db Column
			///  is mapped to the 'RecordStatus' property. 
			/// This is an <see cref="short"/> type field. 
            /// </summary>
            RecordStatus,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ReferralMethodCode', 'referred' Db Column
			///  is mapped to the 'ReferralMethodCode' property. 
            /// </summary>
            ReferralMethodCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ResellerID', 'resellerid' Db Column
			///  is mapped to the 'ResellerID' property. 
            /// </summary>
            ResellerID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ResultCode', 'result' Db Column
			///  is mapped to the 'ResultCode' property. 
            /// </summary>
            ResultCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.SalesProjectCode', 'projcode' Db Column
			///  is mapped to the 'SalesProjectCode' property. 
            /// </summary>
            SalesProjectCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.SalesProjectID', 'sprojid' Db Column
			///  is mapped to the 'SalesProjectID' property. 
			/// This is an <see cref="int"/> type field. 
            /// </summary>
            SalesProjectID,
            /// <summary>
            /// Field Names: 'CRMSalesProject.SalesStageCode', 'salestage' Db Column
			///  is mapped to the 'SalesStageCode' property. 
            /// </summary>
            SalesStageCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.SalesTypeCode', 'saletype' Db Column
			///  is mapped to the 'SalesTypeCode' property. 
            /// </summary>
            SalesTypeCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.ServiceAreaCode', 'servarea' Db Column
			///  is mapped to the 'ServiceAreaCode' property. 
            /// </summary>
            ServiceAreaCode,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField1', 'cudf1' Db Column
			///  is mapped to the 'UserDefinedField1' property. 
            /// </summary>
            UserDefinedField1,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField2', 'cudf2' Db Column
			///  is mapped to the 'UserDefinedField2' property. 
            /// </summary>
            UserDefinedField2,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField3', 'cudf3' Db Column
			///  is mapped to the 'UserDefinedField3' property. 
            /// </summary>
            UserDefinedField3,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField4', 'cudf4' Db Column
			///  is mapped to the 'UserDefinedField4' property. 
            /// </summary>
            UserDefinedField4,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField5', 'cudf5' Db Column
			///  is mapped to the 'UserDefinedField5' property. 
            /// </summary>
            UserDefinedField5,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField6', 'cudf6' Db Column
			///  is mapped to the 'UserDefinedField6' property. 
            /// </summary>
            UserDefinedField6,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField7', 'cudf7' Db Column
			///  is mapped to the 'UserDefinedField7' property. 
            /// </summary>
            UserDefinedField7,
            /// <summary>
            /// Field Names: 'CRMSalesProject.UserDefinedField8', 'cudf8' Db Column
			///  is mapped to the 'UserDefinedField8' property. 
            /// </summary>
            UserDefinedField8
        }

        #endregion

    } // End of Class CRMSalesProject
} // End of Namespace
