using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	///   <para>
	///      Business object representation of 'dmacttype' database table
	///   </para>
	/// </summary>
	[Table("dmacttype")]
	public class CRMActivityType : CoreModelClass
	{
		/// <summary>
		/// Get database table name represented by this entity.
		/// </summary>
		public override string GetTableName()
		{
			// This must match the Table attribute and GetDatabaseTableName, or instance lookups
			// and static lookups will name different tables.
			return "dmacttype";
		}

		/// <summary>
		/// Get database table name represented by this entity.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			// This gives the same name as GetTableName without needing an instance.
			return "dmacttype";
		}

		/// <summary>
		/// Initialise a new object.
		/// </summary>
		public CRMActivityType() : base() {}

		/// <summary>
		/// Initialise a new object.
		/// </summary>
		/// <param name="parentContext">
		/// Database connection to use with data manipulation methods of this entity.
		/// </param>
		/// <param name="setDefaultValues">
		/// Set default data values defined in the database?
		/// </param>
		/// <param name="setRecordNewId">
		/// Set a new record Id? This is required if a record is to be saved to the database,
		/// otherwise the primary key value(s) will be equal to the defaults defined in the database.
		/// </param>
		public CRMActivityType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
		{
			// Initialise object fields
			
			ParentContext = parentContext;
			// Set default field values
			if (setDefaultValues)
			SetDefaultValues();
			// Set unique Identifier
			if (setRecordNewId)
			SetNewRecordId();
		}

		/// <summary>
		/// Set default field values defined in the database.
		/// </summary>
		public void SetDefaultValues()
		{
            // Only these fields get a database default. DefaultDuration, DefaultCost,
            // DefaultCharge, PercentageUplift, the minute fields, DefaultOwnerID and most flags
            // stay at 0 or false.
            ActivityTypeCode = ""; // Char
            ActivityTypeDescription = ""; // Char
            Schdopt = 1; // Numeric
            // -1 means no colour override is stored, following the ActivityColour summary.
            ActivityColour = -1; // Numeric
            DefaultPriority = ""; // Char
            DefaultLocation = ""; // Char
            CostingOption = 2; // Numeric
            IsAllowCostOverride = true; // Boolean
            ChargingOption = 1; // Numeric
            SalesAnalysisCode = ""; // Char
            PurchaseAnalysisCode = ""; // Char
            Status = ""; // Char
            // Both dates come from the same Now() source, but through two separate calls, so they
            // are not guaranteed to be identical.
            RecordCreationDate = Now(); // Date
            RecordLastModifiedDate = Now(); // Date
            // 1 is the active state that RecordStatusType reads as Active.
            RecordStatus = 1; // Integer
		}
		
		/// <summary>
		/// Assign a new unique value(s) for the primary key field(s).
		/// </summary>
		public void SetNewRecordId()
		{
			// Without this call the primary key keeps its default value, which cannot tell this
			// record apart when it is saved.
			RecordId = NewId();
		}

		/// <summary>
		/// Starts a fluent copy where this entity is the source. For example,
		/// CopyRecord().ExceptFields(Fields.ActivityTypeCode).AsCRMActivityType() gives a new
		/// entity with every listed field except the code.
		/// </summary>
		public CRMActivityTypeCopyRecordRequest CopyRecord()
		{
			return new CRMActivityTypeCopyRecordRequest(this);
		}
		
		/// <summary>
		/// Code
		/// </summary>
		[Column("code")]
		[Display(Name = "Code")]
		[OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string ActivityTypeCode { get; set; }

		/// <summary>
		/// Obsolete. Use property 'ActivityTypeCode' instead.
		/// <para>Maps to database field: 'Code'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ActivityTypeCode' instead.", true)]
		public virtual string _code { get; set; }

		/// <summary>
		/// Description
		/// </summary>
		[Column("descript")]
		[Display(Name = "Description")]
		[OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string ActivityTypeDescription { get; set; }

		/// <summary>
		/// Obsolete. Use property 'ActivityTypeDescription' instead.
		/// <para>Maps to database field: 'Descript'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ActivityTypeDescription' instead.", true)]
		public virtual string _descript { get; set; }
  
		  
   /// <summary>
   /// The scheduling constants are the stored codes. The enum getter, the enum setter and the
   /// display text all compare against them, so changing one number changes all three mappings at
   /// once.
   /// </summary>
   const decimal SchdoptNO_SCHEDULE = 1;
   const decimal SchdoptAPPOINTMENT = 2;
   const decimal SchdoptTASK = 3;
   const decimal SchdoptMEETING_ALL = 4;
   const decimal SchdoptMEETING_INTERN = 5;
		/// <summary>
		/// Scheduling option:
		/// <para>1 = Do not schedule activities of this type</para>
		/// <para>2 = Schedule as appointment</para>
		/// <para>3 = Schedule as task</para>
		/// <para>4 = Schedule as meeting request (internal &amp; external)</para>
		/// <para>5 = Schedule as meeting request (internal only).</para>
		/// </summary>
		[Column("schdopt")]
		[Display(Name = "Scheduling Option")]
		[Range(typeof(decimal), "0", "9", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal Schdopt { get; set; }

		/// <summary>
		/// Obsolete. Use property 'Schdopt' instead.
		/// <para>Maps to database field: 'Schdopt'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Schdopt' instead.", true)]
		public virtual decimal _schdopt { get; set; }

		/// <summary>
		/// If this is not a -1 then the meeting request and/or appointment colour to use when writing to the database.
		/// </summary>
		[Column("activcolor")]
		[Display(Name = "Activity Colour")]
		[Range(typeof(decimal), "-9999999", "99999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal ActivityColour { get; set; }

		/// <summary>
		/// Obsolete. Use property 'ActivityColour' instead.
		/// <para>Maps to database field: 'Activcolor'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ActivityColour' instead.", true)]
		public virtual decimal _activcolor { get; set; }

		/// <summary>
		/// Default priority for string of activity
		/// </summary>
		[Column("priority")]
		[Display(Name = "Default Priority")]
		public virtual string DefaultPriority { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultPriority' instead.
		/// <para>Maps to database field: 'Priority'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultPriority' instead.", true)]
		public virtual string _priority { get; set; }

		/// <summary>
		/// Default minutes of duration of the activity
		/// </summary>
		[Column("duration")]
		[Display(Name = "Default Duration")]
		[Range(typeof(decimal), "-99999", "999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal DefaultDuration { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultDuration' instead.
		/// <para>Maps to database field: 'Duration'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultDuration' instead.", true)]
		public virtual decimal _duration { get; set; }

		/// <summary>
		/// Default location of the activity
		/// </summary>
		[Column("location")]
		[Display(Name = "Default Location")]
		public virtual string DefaultLocation { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultLocation' instead.
		/// <para>Maps to database field: 'Location'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultLocation' instead.", true)]
		public virtual string _location { get; set; }

		/// <summary>
		/// Default cost of the activity
		/// </summary>
		[Column("cost")]
		[Display(Name = "Default Cost")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal DefaultCost { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultCost' instead.
		/// <para>Maps to database field: 'Cost'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultCost' instead.", true)]
		public virtual decimal _cost { get; set; }

		  
   /// <summary>
   /// These are the stored costing codes from 1 to 7 that the enum and display mappings rely on.
   /// The default set by SetDefaultValues is 2, Fixed Cost.
   /// </summary>
   const decimal CostoptNONE = 1;
   const decimal CostoptFIXED = 2;
   const decimal CostoptEMPL = 3;
   const decimal CostoptEMPL_PLUS_FIXED = 4;
   const decimal CostoptATBILL = 5;
   const decimal CostoptCOST_X_QTY = 6;
   const decimal CostoptSTOCKCOST_X_QTY = 7;
		/// <summary>
		/// Type of costing for the activity: 
		/// <para>
		///                     1 = No Cost,
		///                     2 = Fixed Cost,
		///                     3 = Employee Hourly Cost*Duration,
		///                     4 = (Employee Hourly Cost * Duration) + Fixed Cost,
		///                     5 = Cost Specifed at Billing Stage,
		///                     6 = Cost Per * Quantity Entered
		///                     7 = Stock Cost * Quantity Entered.
		/// </para>       
		/// </summary>
		[Column("costopt")]
		[Display(Name = "Costing Option")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal CostingOption { get; set; }

		/// <summary>
		/// Obsolete. Use property 'CostingOption' instead.
		/// <para>Maps to database field: 'Costopt'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'CostingOption' instead.", true)]
		public virtual decimal _costopt { get; set; }

		/// <summary>
		/// Allow cost to be changed when moved to a stage
		/// </summary>
		[Column("costover")]
		[Display(Name = "Allow Cost To Be Overridden")]
		public virtual bool IsAllowCostOverride { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsAllowCostOverride' instead.
		/// <para>Maps to database field: 'Costover'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsAllowCostOverride' instead.", true)]
		public virtual bool _costover { get; set; }
  
			  
   /// <summary>
   /// These are the stored charging codes from 1 to 12. The default set by SetDefaultValues is 1,
   /// Not Chargeable.
   /// </summary>
   const decimal ChargeoptUNCHARGED = 1;
   const decimal ChargeoptFIX = 2;
   const decimal ChargeoptCOST = 3;
   const decimal ChargeoptCOST_PLUS_PERCENT = 4;
   const decimal ChargeoptCOST_PLUS_FIXED = 5;
   const decimal ChargeoptTIME = 6;
   const decimal ChargeoptATBILL = 7;
   const decimal ChargeoptAT_QUOTE = 8;
   const decimal ChargeoptCHARGEBYTIMEQTY = 9;
   const decimal ChargeoptEMPLOYEETIMEQTY = 10;
   const decimal ChargeoptURNSELLTIMEQTY = 11;
   const decimal ChargeoptCUSTOMERTIMEQTY = 12;
		/// <summary>
		/// Charge option: 
		/// <para>
		///                        1 = Not Chargeable 
		///                        2 = Fixed Charge
		///                        3 = Charged at Cost
		///                        4 = Cost + Percentage Uplift
		///                        5 = Cost + Fixed Charge
		///                        6 = Fixed Hourly Rate*Duration
		///                        7 = Specified at billing
		///                        8 = Not Used
		///                        9 = Charge per * quantity entered
		///                       10 = Employee hourly charge * duration
		///                       11 = Stock/SOP selling price * quantity entered
		///                       12 = Customer hourly charge * duration.
		/// </para>                   
		/// </summary>
		[Column("chargeopt")]
		[Display(Name = "Charging Option")]
		[Range(typeof(decimal), "-9", "99", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal ChargingOption { get; set; }

		/// <summary>
		/// Obsolete. Use property 'ChargingOption' instead.
		/// <para>Maps to database field: 'Chargeopt'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'ChargingOption' instead.", true)]
		public virtual decimal _chargeopt { get; set; }

		/// <summary>
		/// Default charge of the activity
		/// </summary>
		[Column("charge")]
		[Display(Name = "Default Charge")]
		[Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal DefaultCharge { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultCharge' instead.
		/// <para>Maps to database field: 'Charge'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultCharge' instead.", true)]
		public virtual decimal _charge { get; set; }

		/// <summary>
		/// %age uplift to be applied to a cost to obtain a charge
		/// </summary>
		[Column("uplift")]
		[Display(Name = "Percentage Uplift")]
		[Range(typeof(decimal), "-999999", "9999999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal PercentageUplift { get; set; }

		/// <summary>
		/// Obsolete. Use property 'PercentageUplift' instead.
		/// <para>Maps to database field: 'Uplift'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PercentageUplift' instead.", true)]
		public virtual decimal _uplift { get; set; }

		/// <summary>
		/// Toggle to indicate whether this activity type should be used when scheduling activities.
		/// </summary>
		[Column("callout")]
		[Display(Name = "Scheduling Activity Type")]
		public virtual bool IsSchedulingActivityType { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsSchedulingActivityType' instead.
		/// <para>Maps to database field: 'Callout'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsSchedulingActivityType' instead.", true)]
		public virtual bool _callout { get; set; }

		/// <summary>
		/// Default owner of the activity
		/// </summary>
		[Column("defownerid")]
		[Display(Name = "Default Owner ID")]
		public virtual int DefaultOwnerID { get; set; }

		/// <summary>
		/// Obsolete. Use property 'DefaultOwnerID' instead.
		/// <para>Maps to database field: 'Defownerid'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DefaultOwnerID' instead.", true)]
		public virtual int _defownerid { get; set; }

		/// <summary>
		/// Toggle on activity completion to raise a stock movement IN for the associated item
		/// </summary>
		[Column("stockin")]
		[Display(Name = "Stock Movement In Flag")]
		public virtual bool IsStockMovementIn { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsStockMovementIn' instead.
		/// <para>Maps to database field: 'Stockin'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsStockMovementIn' instead.", true)]
		public virtual bool _stockin { get; set; }

		/// <summary>
		/// Toggle on activity completion to raise a stock movement OUT for the associated item
		/// </summary>
		[Column("stockout")]
		[Display(Name = "Stock Movement Out Flag")]
		public virtual bool IsStockMovementOut { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsStockMovementOut' instead.
		/// <para>Maps to database field: 'Stockout'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsStockMovementOut' instead.", true)]
		public virtual bool _stockout { get; set; }

		/// <summary>
		/// Sales analysis code which is written against stock and time entries raised by activities of this type
		/// </summary>
		[Column("sanalysis")]
		[Display(Name = "Sales Analysis Code")]
		public virtual string SalesAnalysisCode { get; set; }

		/// <summary>
		/// Obsolete. Use property 'SalesAnalysisCode' instead.
		/// <para>Maps to database field: 'Sanalysis'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SalesAnalysisCode' instead.", true)]
		public virtual string _sanalysis { get; set; }

		/// <summary>
		/// Toggle to automatically email the related contact and recepient when this type of activity is scheduled
		/// </summary>
		[Column("autoemail")]
		[Display(Name = "Automatic Email Notification")]
		public virtual bool IsAutomaticEmailNotification { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsAutomaticEmailNotification' instead.
		/// <para>Maps to database field: 'Autoemail'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsAutomaticEmailNotification' instead.", true)]
		public virtual bool _autoemail { get; set; }

		/// <summary>
		/// Toggle to mark as complete (in the OLE and Opera diary module) and add to history any activity of this type recorded within the Opera diary
		/// </summary>
		[Column("showhist")]
		[Display(Name = "Show As History")]
		public virtual bool IsShowAsHistory { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsShowAsHistory' instead.
		/// <para>Maps to database field: 'Showhist'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsShowAsHistory' instead.", true)]
		public virtual bool _showhist { get; set; }

		/// <summary>
		/// Toggle recurring schedule activities on save of this type of activity
		/// </summary>
		[Column("schedrecur")]
		[Display(Name = "Schedule Recurring On Save")]
		public virtual bool IsScheduleRecurringOnSave { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsScheduleRecurringOnSave' instead.
		/// <para>Maps to database field: 'Schedrecur'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsScheduleRecurringOnSave' instead.", true)]
		public virtual bool _schedrecur { get; set; }

		/// <summary>
		/// Toggle to mark the activity as inactive. This means that it cannot be selected for new activities.
		/// </summary>
		[Column("linactive")]
		[Display(Name = "Inactive Activity Type")]
		public virtual bool IsInactive { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsInactive' instead.
		/// <para>Maps to database field: 'Linactive'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsInactive' instead.", true)]
		public virtual bool _linactive { get; set; }

		/// <summary>
		/// Toggle to make this type of activity available for selection as a worksheet activity where time entries for a given entry type activity are required.
		/// <para>
		/// Use this toggle if you want to record costs as apposed to capturing a feed pegasus activity record
		/// </para>
		/// <para>
		/// If you want to record time against a worksheet as a feed but not record costs then you may want to use a worksheet request activity.
		/// </para>
		/// </summary>
		[Column("wtime")]
		[Display(Name = "Worksheet Time Entry Type")]
		public virtual bool IsWorksheetTime { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsWorksheetTime' instead.
		/// <para>Maps to database field: 'Wtime'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsWorksheetTime' instead.", true)]
		public virtual bool _wtime { get; set; }

		/// <summary>
		/// Toggle to make this type of activity available for selection as a worksheet activity where parts entries for a given entry type activity are required.
		/// </summary>
		[Column("wpart")]
		[Display(Name = "Worksheet Parts Entry Type")]
		public virtual bool IsWorksheetPart { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsWorksheetPart' instead.
		/// <para>Maps to database field: 'Wpart'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsWorksheetPart' instead.", true)]
		public virtual bool _wpart { get; set; }

		/// <summary>
		/// Toggle to make this type of activity available for selection as a worksheet activity where expenses for a given entry type activity are required.
		/// </summary>
		[Column("wexp")]
		[Display(Name = "Worksheet Expense Entry Type")]
		public virtual bool IsWorksheetExpense { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsWorksheetExpense' instead.
		/// <para>Maps to database field: 'Wexp'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsWorksheetExpense' instead.", true)]
		public virtual bool _wexp { get; set; }

		/// <summary>
		/// Toggle to make this type of activity available for selection as a worksheet activity where a general (time independent) request for information is required.
		/// </summary>
		[Column("wreq")]
		[Display(Name = "Worksheet Request Type")]
		public virtual bool IsWorksheetRequest { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsWorksheetRequest' instead.
		/// <para>Maps to database field: 'Wreq'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsWorksheetRequest' instead.", true)]
		public virtual bool _wreq { get; set; }

		/// <summary>
		/// Toggle to enable the override of an activity charge generated from the selected chargeopt
		/// </summary>
		[Column("chargeover")]
		[Display(Name = "Charge override")]
		public virtual bool IsChargeOverride { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsChargeOverride' instead.
		/// <para>Maps to database field: 'Chargeover'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsChargeOverride' instead.", true)]
		public virtual bool _chargeover { get; set; }

		/// <summary>
		/// Purchase analysis code which is written against activity costings for activities of this type
		/// </summary>
		[Column("panalysis")]
		[Display(Name = "Purchase Analysis Code")]
		public virtual string PurchaseAnalysisCode { get; set; }

		/// <summary>
		/// Obsolete. Use property 'PurchaseAnalysisCode' instead.
		/// <para>Maps to database field: 'Panalysis'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'PurchaseAnalysisCode' instead.", true)]
		public virtual string _panalysis { get; set; }

		/// <summary>
		/// Toggle to make this type of activity available for selection as a worksheet activity where consumables for a given entry type activity are required.
		/// </summary>
		[Column("wcons")]
		[Display(Name = "Worksheet Consumable Type")]
		public virtual bool IsWorksheetConsumable { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsWorksheetConsumable' instead.
		/// <para>Maps to database field: 'Wcons'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsWorksheetConsumable' instead.", true)]
		public virtual bool _wcons { get; set; }

		/// <summary>
		/// Determines whether the status of the activity type is available for use or not available for use
		/// </summary>
		[Column("cinactive")]
		[Display(Name = "Status")]
		public virtual string Status { get; set; }

		/// <summary>
		/// Obsolete. Use property 'Status' instead.
		/// <para>Maps to database field: 'Cinactive'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Status' instead.", true)]
		public virtual string _cinactive { get; set; }

		/// <summary>
		/// Toggle to enable job costing analysis which will raise/update a job/analysis cost for all employee/consumable/expense costs for activities of this type.
		/// </summary>
		[Column("lcosting")]
		[Display(Name = "Job Costing Analysis Flag")]
		public virtual bool IsJobCostingAnalysis { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsJobCostingAnalysis' instead.
		/// <para>Maps to database field: 'Lcosting'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsJobCostingAnalysis' instead.", true)]
		public virtual bool _lcosting { get; set; }

		/// <summary>
		/// Toggle to update the stock item reference (our use only) field when an order is raised in sales order processing
		/// </summary>
		[Column("stocktosop")]
		[Display(Name = "Transfer Stock Ref. To SOP")]
		public virtual bool IsStockReferenceToSop { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsStockReferenceToSop' instead.
		/// <para>Maps to database field: 'Stocktosop'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsStockReferenceToSop' instead.", true)]
		public virtual bool _stocktosop { get; set; }

		/// <summary>
		/// Minutes that need to be accumulated before any charge can occur
		/// </summary>
		[Column("minmins")]
		[Display(Name = "Minimum Minutes Charge")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal MinimumMinutesCharge { get; set; }

		/// <summary>
		/// Obsolete. Use property 'MinimumMinutesCharge' instead.
		/// <para>Maps to database field: 'Minmins'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'MinimumMinutesCharge' instead.", true)]
		public virtual decimal _minmins { get; set; }

		/// <summary>
		/// Minutes to round to before any charge is raised taking the minimum minutes charge into account
		/// </summary>
		[Column("roundmins")]
		[Display(Name = "Round To Minutes Charge")]
		[Range(typeof(decimal), "-99", "999", ErrorMessage="Value is outside the range allowed for this field")]
		public virtual decimal RoundToMinutesCharge { get; set; }

		/// <summary>
		/// Obsolete. Use property 'RoundToMinutesCharge' instead.
		/// <para>Maps to database field: 'Roundmins'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RoundToMinutesCharge' instead.", true)]
		public virtual decimal _roundmins { get; set; }

		/// <summary>
		/// Toggle to raise sales orders with discounts based on the job and stock code values
		/// </summary>
		[Column("applydisc")]
		[Display(Name = "Apply SOP Discounts")]
		public virtual bool IsApplySopDiscounts { get; set; }

		/// <summary>
		/// Obsolete. Use property 'IsApplySopDiscounts' instead.
		/// <para>Maps to database field: 'Applydisc'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'IsApplySopDiscounts' instead.", true)]
		public virtual bool _applydisc { get; set; }

		/// <summary>
		/// System date marking when the database record was created
		/// </summary>
		[Column("datecreated")]
		[Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

		/// <summary>
		/// Obsolete. Use property 'RecordCreationDate' instead.
		/// <para>Maps to database field: 'Datecreated'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		/// <summary>
		/// System date marking when the database record was last modified
		/// </summary>
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

		/// <summary>
		/// Obsolete. Use property 'RecordLastModifiedDate' instead.
		/// <para>Maps to database field: 'Datemodified'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// Indicates whether the information within the associated database record is visible to the application
		/// </summary>
		[Column("state")]
		[Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

		/// <summary>
		/// Obsolete. Use property 'RecordStatus' instead.
		/// <para>Maps to database field: 'State'.</para>
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }

		/// <summary>
		/// Collection navigation property.
		/// </summary>
		[Display(Name = "Collection of Activities")]
		public virtual ICollection<CRMActivity> CRMActivities { get; set; }

		[NotMapped]
		[Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				// These numbers must match the values the setter writes and the state value 1 that
				// SetDefaultValues sets.
				const int activeState = 1;
				const int deletedState = 2;
				const int transactionState = 3;

				// Any stored value other than 1, 2 or 3, including 0 for a new object that never
				// had defaults set, reads as UnknownType.
				if (RecordStatus == activeState)
					return RecordStatusTypes.Active;
				else if (RecordStatus == deletedState)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == transactionState)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
			}

			// Only Active and Deleted can be set. Assigning Transaction or UnknownType does
			// nothing and leaves RecordStatus unchanged.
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

		/// <summary>
		/// This value is never stored. It is a typed view over Schdopt, and the setter writes
		/// through to that column.
		/// </summary>
		[Computed]
		[NotMapped]
		[Display(Name = "Scheduling Option")]
		public CRMActivityTypeSchedulingOptionEnums SchedulingOptionEnum 
		{
			get
			{
				// A value outside 1 to 5 maps to Unknown, even though the Range attribute allows 0
				// to 9. Because Schdopt is decimal, a value such as 2.5 also maps to Unknown.
				if (Schdopt == SchdoptNO_SCHEDULE)
                    return CRMActivityTypeSchedulingOptionEnums.NoSchedule;
                else if (Schdopt == SchdoptAPPOINTMENT)
                    return CRMActivityTypeSchedulingOptionEnums.Appointment;
                else if (Schdopt == SchdoptTASK)
                    return CRMActivityTypeSchedulingOptionEnums.Task;
                else if (Schdopt == SchdoptMEETING_ALL)
                    return CRMActivityTypeSchedulingOptionEnums.MeetingAll;
                else if (Schdopt == SchdoptMEETING_INTERN)
                    return CRMActivityTypeSchedulingOptionEnums.MeetingInternal;
				else
                    return CRMActivityTypeSchedulingOptionEnums.Unknown;
            }

			set
			{
				// Assigning Unknown, or any value outside these cases, leaves Schdopt unchanged.
				// Setting the enum and reading it back therefore only round-trips for the five
				// named options.
				switch (value)
				{ 
					case CRMActivityTypeSchedulingOptionEnums.NoSchedule:
						Schdopt = SchdoptNO_SCHEDULE;
						break;
					case CRMActivityTypeSchedulingOptionEnums.Appointment:
						Schdopt = SchdoptAPPOINTMENT;
						break;
					case CRMActivityTypeSchedulingOptionEnums.Task:
						Schdopt = SchdoptTASK;
						break;
					case CRMActivityTypeSchedulingOptionEnums.MeetingAll:
						Schdopt = SchdoptMEETING_ALL;
						break;
					case CRMActivityTypeSchedulingOptionEnums.MeetingInternal:
						Schdopt = SchdoptMEETING_INTERN;
						break;
				}
			}
		}

        /// <summary>
        /// This property has no NotMapped attribute, unlike the enum properties, so whether Entity
        /// Framework maps it depends on the Computed handling. The property is read-only and always
        /// derived from Schdopt.
        /// </summary>
        [Computed]
		[Display(Name = "Scheduling Option")]
		public virtual string SchedulingOptionDisplayText 
		{
			get
			{
				// Unmatched values give an empty string rather than null, so callers can show the
				// result without a null check.
				if (Schdopt == SchdoptNO_SCHEDULE)
                    return "Do not schedule activities of this type";
                else if (Schdopt == SchdoptAPPOINTMENT)
                    return "Schedule as appointment";
                else if (Schdopt == SchdoptTASK)
                    return "Schedule as task";
                else if (Schdopt == SchdoptMEETING_ALL)
                    return "Schedule as meeting request (internal & external)";
                else if (Schdopt == SchdoptMEETING_INTERN)
                    return "Schedule as meeting request (internal only)";
				else
					return "";
            }
		}
		[Computed]
		[NotMapped]
		[Display(Name = "Costing Option")]
		public CRMActivityTypeCostingOptionEnums CostingOptionEnum 
		{
			get
			{
				// The Range attribute allows -9 to 99, but only 1 to 7 have a name. Anything else
				// reads as Unknown and shows as an empty display text.
				if (CostingOption == CostoptNONE)
                    return CRMActivityTypeCostingOptionEnums.NoCost;
                else if (CostingOption == CostoptFIXED)
                    return CRMActivityTypeCostingOptionEnums.FixedCost;
                else if (CostingOption == CostoptEMPL)
                    return CRMActivityTypeCostingOptionEnums.EmployeeDuration;
                else if (CostingOption == CostoptEMPL_PLUS_FIXED)
                    return CRMActivityTypeCostingOptionEnums.EmployeeDurationPlusFixed;
                else if (CostingOption == CostoptATBILL)
                    return CRMActivityTypeCostingOptionEnums.CostAtBilling;
                else if (CostingOption == CostoptCOST_X_QTY)
                    return CRMActivityTypeCostingOptionEnums.CostPerTimesQuantity;
                else if (CostingOption == CostoptSTOCKCOST_X_QTY)
                    return CRMActivityTypeCostingOptionEnums.StockCostTimeQuantity;
				else
                    return CRMActivityTypeCostingOptionEnums.Unknown;
            }

			set
			{
				// Assigning Unknown leaves CostingOption unchanged.
				switch (value)
				{ 
					case CRMActivityTypeCostingOptionEnums.NoCost:
						CostingOption = CostoptNONE;
						break;
					case CRMActivityTypeCostingOptionEnums.FixedCost:
						CostingOption = CostoptFIXED;
						break;
					case CRMActivityTypeCostingOptionEnums.EmployeeDuration:
						CostingOption = CostoptEMPL;
						break;
					case CRMActivityTypeCostingOptionEnums.EmployeeDurationPlusFixed:
						CostingOption = CostoptEMPL_PLUS_FIXED;
						break;
					case CRMActivityTypeCostingOptionEnums.CostAtBilling:
						CostingOption = CostoptATBILL;
						break;
					case CRMActivityTypeCostingOptionEnums.CostPerTimesQuantity:
						CostingOption = CostoptCOST_X_QTY;
						break;
					case CRMActivityTypeCostingOptionEnums.StockCostTimeQuantity:
						CostingOption = CostoptSTOCKCOST_X_QTY;
						break;
				}
			}
		}

        [Computed]
		[Display(Name = "Costing Option")]
		public virtual string CostingOptionDisplayText 
		{
			get
			{
				// The texts here follow the option list in the CostingOption summary, including
				// its wording, so both should change together.
				if (CostingOption == CostoptNONE)
                    return "No Cost";
                else if (CostingOption == CostoptFIXED)
                    return "Fixed Cost";
                else if (CostingOption == CostoptEMPL)
                    return "Employee Hourly Cost * Duration";
                else if (CostingOption == CostoptEMPL_PLUS_FIXED)
                    return "(Employee Hourly Cost * Duration) + Fixed Cost";
                else if (CostingOption == CostoptATBILL)
                    return "Cost Specifed at Billing Stage";
                else if (CostingOption == CostoptCOST_X_QTY)
                    return "Cost Per * Quantity Entered";
                else if (CostingOption == CostoptSTOCKCOST_X_QTY)
                    return "Stock Cost * Quantity Entered";
				else
					return "";
            }
		}
		[Computed]
		[NotMapped]
		[Display(Name = "Charging Option")]
		public CRMActivityTypeChargingOptionEnums ChargingOptionEnum 
		{
			get
			{
				// Code 8 maps to NOTUSED and shows as "Not Used", yet it is still readable and
				// settable, so stored records holding 8 round-trip. Values outside 1 to 12 read as
				// Unknown.
				if (ChargingOption == ChargeoptUNCHARGED)
                    return CRMActivityTypeChargingOptionEnums.NotChargeable;
                else if (ChargingOption == ChargeoptFIX)
                    return CRMActivityTypeChargingOptionEnums.FixedCharge;
                else if (ChargingOption == ChargeoptCOST)
                    return CRMActivityTypeChargingOptionEnums.ChargedAtCost;
                else if (ChargingOption == ChargeoptCOST_PLUS_PERCENT)
                    return CRMActivityTypeChargingOptionEnums.CostPlusPercent;
                else if (ChargingOption == ChargeoptCOST_PLUS_FIXED)
                    return CRMActivityTypeChargingOptionEnums.CostPlusFixedCharge;
                else if (ChargingOption == ChargeoptTIME)
                    return CRMActivityTypeChargingOptionEnums.RateTimesDuration;
                else if (ChargingOption == ChargeoptATBILL)
                    return CRMActivityTypeChargingOptionEnums.SpecifiedAtBilling;
                else if (ChargingOption == ChargeoptAT_QUOTE)
                    return CRMActivityTypeChargingOptionEnums.NOTUSED;
                else if (ChargingOption == ChargeoptCHARGEBYTIMEQTY)
                    return CRMActivityTypeChargingOptionEnums.ChargePerTimeQty;
                else if (ChargingOption == ChargeoptEMPLOYEETIMEQTY)
                    return CRMActivityTypeChargingOptionEnums.EmployeeChargeTimesDuration;
                else if (ChargingOption == ChargeoptURNSELLTIMEQTY)
                    return CRMActivityTypeChargingOptionEnums.SellPriceTimeQty;
                else if (ChargingOption == ChargeoptCUSTOMERTIMEQTY)
                    return CRMActivityTypeChargingOptionEnums.CustomerChargeTimesDuration;
				else
                    return CRMActivityTypeChargingOptionEnums.Unknown;
            }

			set
			{
				// Assigning Unknown leaves ChargingOption unchanged. The pairs below must stay in
				// step with the getter above, or a value will not read back as the enum that was
				// set.
				switch (value)
				{ 
					case CRMActivityTypeChargingOptionEnums.NotChargeable:
						ChargingOption = ChargeoptUNCHARGED;
						break;
					case CRMActivityTypeChargingOptionEnums.FixedCharge:
						ChargingOption = ChargeoptFIX;
						break;
					case CRMActivityTypeChargingOptionEnums.ChargedAtCost:
						ChargingOption = ChargeoptCOST;
						break;
					case CRMActivityTypeChargingOptionEnums.CostPlusPercent:
						ChargingOption = ChargeoptCOST_PLUS_PERCENT;
						break;
					case CRMActivityTypeChargingOptionEnums.CostPlusFixedCharge:
						ChargingOption = ChargeoptCOST_PLUS_FIXED;
						break;
					case CRMActivityTypeChargingOptionEnums.RateTimesDuration:
						ChargingOption = ChargeoptTIME;
						break;
					case CRMActivityTypeChargingOptionEnums.SpecifiedAtBilling:
						ChargingOption = ChargeoptATBILL;
						break;
					case CRMActivityTypeChargingOptionEnums.NOTUSED:
						ChargingOption = ChargeoptAT_QUOTE;
						break;
					case CRMActivityTypeChargingOptionEnums.ChargePerTimeQty:
						ChargingOption = ChargeoptCHARGEBYTIMEQTY;
						break;
					case CRMActivityTypeChargingOptionEnums.EmployeeChargeTimesDuration:
						ChargingOption = ChargeoptEMPLOYEETIMEQTY;
						break;
					case CRMActivityTypeChargingOptionEnums.SellPriceTimeQty:
						ChargingOption = ChargeoptURNSELLTIMEQTY;
						break;
					case CRMActivityTypeChargingOptionEnums.CustomerChargeTimesDuration:
						ChargingOption = ChargeoptCUSTOMERTIMEQTY;
						break;
				}
			}
		}

        [Computed]
		[Display(Name = "Charging Option")]
		public virtual string ChargingOptionDisplayText 
		{
			get
			{
				// Some texts here are shorter than the ChargingOption summary, which ends in
				// "quantity entered". Display code depends on this exact wording.
				if (ChargingOption == ChargeoptUNCHARGED)
                    return "Not Chargeable";
                else if (ChargingOption == ChargeoptFIX)
                    return "Fixed Charge";
                else if (ChargingOption == ChargeoptCOST)
                    return "Charged at Cost";
                else if (ChargingOption == ChargeoptCOST_PLUS_PERCENT)
                    return "Cost + Percentage Uplift";
                else if (ChargingOption == ChargeoptCOST_PLUS_FIXED)
                    return "Cost + Fixed Charge";
                else if (ChargingOption == ChargeoptTIME)
                    return "Fixed Hourly Rate * Duration";
                else if (ChargingOption == ChargeoptATBILL)
                    return "Specified at billing";
                else if (ChargingOption == ChargeoptAT_QUOTE)
                    return "Not Used";
                else if (ChargingOption == ChargeoptCHARGEBYTIMEQTY)
                    return "Charge per * quantity";
                else if (ChargingOption == ChargeoptEMPLOYEETIMEQTY)
                    return "Employee hourly charge * duration";
                else if (ChargingOption == ChargeoptURNSELLTIMEQTY)
                    return "Stock/SOP selling price * quantity";
                else if (ChargingOption == ChargeoptCUSTOMERTIMEQTY)
                    return "Customer hourly charge * duration";
				else
					return "";
            }
		}
		
		/// <summary>
		/// Available fields when copying a template
		/// </summary>
		public enum Fields
		{
			/// <summary>
			/// This list controls which members Into can copy. RecordId, the creation and
			/// modification dates and the CRMActivities navigation collection are not listed, so
			/// they are never copied. A new member can only be copied after it is added both here
			/// and in Into.
			/// </summary>
			ActivityColour, ActivityTypeCode, ActivityTypeDescription, ChargingOption, CostingOption, DefaultCharge, DefaultCost, DefaultDuration, DefaultLocation, DefaultOwnerID, DefaultPriority, IsAllowCostOverride, IsApplySopDiscounts, IsAutomaticEmailNotification, IsChargeOverride, IsInactive, IsJobCostingAnalysis, IsScheduleRecurringOnSave, IsSchedulingActivityType, IsShowAsHistory, IsStockMovementIn, IsStockMovementOut, IsStockReferenceToSop, IsWorksheetConsumable, IsWorksheetExpense, IsWorksheetPart, IsWorksheetRequest, IsWorksheetTime, MinimumMinutesCharge, PercentageUplift, PurchaseAnalysisCode, RecordStatus, RoundToMinutesCharge, SalesAnalysisCode, Schdopt, Status
		}

		/// <summary>
		/// Copy record request
		/// </summary>
		public class CRMActivityTypeCopyRecordRequest {
			/// <summary>
			/// This is the source of the copy. It is the entity CopyRecord was called on, and it is
			/// only ever read.
			/// </summary>
			private CRMActivityType ParentEntity { get; set; }

			/// <summary>
			/// This property is never read or written in the shown code.
			/// </summary>
			private CRMActivityType TemplateSalesAccount { get; set; }

			/// <summary>
			/// An empty list means there is no include filter, not that nothing is included.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();

			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			/// <summary>
			/// Holds a reference to the source rather than a snapshot, so any change made to the
			/// entity before Into runs is picked up by the copy.
			/// </summary>
			public CRMActivityTypeCopyRecordRequest(CRMActivityType entity){
				ParentEntity = entity;
			}

			/// <summary>
			/// Each call replaces the include list rather than adding to it, so only the last
			/// WithFields call counts. The leading parameter forces at least one field. Duplicate
			/// entries are harmless because the list is only checked with Contains.
			/// </summary>
			public CRMActivityTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields) {
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}

			/// <summary>
			/// Each call replaces the exclude list, so only the last ExceptFields call counts. At
			/// least one field must be named.
			/// </summary>
			public CRMActivityTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
				
			/// <summary>
			/// Copy from a template 
			/// </summary>
			/// <param name="template">The template to copy from</param>
			public void Into(CRMActivityType template)
			{
				 
				// Each field follows the same rule. Exclusion always wins. An empty include list
				// means every field not excluded is copied. A non-empty include list limits the
				// copy to its members. For example, WithFields(Code) together with
				// ExceptFields(Code) copies nothing.
				if (!ExcludedFields.Contains(Fields.ActivityColour) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityColour)))
					template.ActivityColour = ParentEntity.ActivityColour;
				if (!ExcludedFields.Contains(Fields.ActivityTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityTypeCode)))
					template.ActivityTypeCode = ParentEntity.ActivityTypeCode;
				if (!ExcludedFields.Contains(Fields.ActivityTypeDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ActivityTypeDescription)))
					template.ActivityTypeDescription = ParentEntity.ActivityTypeDescription;
				if (!ExcludedFields.Contains(Fields.ChargingOption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChargingOption)))
					template.ChargingOption = ParentEntity.ChargingOption;
				if (!ExcludedFields.Contains(Fields.CostingOption) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostingOption)))
					template.CostingOption = ParentEntity.CostingOption;
				if (!ExcludedFields.Contains(Fields.DefaultCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultCharge)))
					template.DefaultCharge = ParentEntity.DefaultCharge;
				if (!ExcludedFields.Contains(Fields.DefaultCost) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultCost)))
					template.DefaultCost = ParentEntity.DefaultCost;
				if (!ExcludedFields.Contains(Fields.DefaultDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultDuration)))
					template.DefaultDuration = ParentEntity.DefaultDuration;
				if (!ExcludedFields.Contains(Fields.DefaultLocation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultLocation)))
					template.DefaultLocation = ParentEntity.DefaultLocation;
				if (!ExcludedFields.Contains(Fields.DefaultOwnerID) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultOwnerID)))
					template.DefaultOwnerID = ParentEntity.DefaultOwnerID;
				if (!ExcludedFields.Contains(Fields.DefaultPriority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultPriority)))
					template.DefaultPriority = ParentEntity.DefaultPriority;
				if (!ExcludedFields.Contains(Fields.IsAllowCostOverride) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAllowCostOverride)))
					template.IsAllowCostOverride = ParentEntity.IsAllowCostOverride;
				if (!ExcludedFields.Contains(Fields.IsApplySopDiscounts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsApplySopDiscounts)))
					template.IsApplySopDiscounts = ParentEntity.IsApplySopDiscounts;
				if (!ExcludedFields.Contains(Fields.IsAutomaticEmailNotification) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsAutomaticEmailNotification)))
					template.IsAutomaticEmailNotification = ParentEntity.IsAutomaticEmailNotification;
				if (!ExcludedFields.Contains(Fields.IsChargeOverride) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsChargeOverride)))
					template.IsChargeOverride = ParentEntity.IsChargeOverride;
				if (!ExcludedFields.Contains(Fields.IsInactive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsInactive)))
					template.IsInactive = ParentEntity.IsInactive;
				if (!ExcludedFields.Contains(Fields.IsJobCostingAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsJobCostingAnalysis)))
					template.IsJobCostingAnalysis = ParentEntity.IsJobCostingAnalysis;
				if (!ExcludedFields.Contains(Fields.IsScheduleRecurringOnSave) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsScheduleRecurringOnSave)))
					template.IsScheduleRecurringOnSave = ParentEntity.IsScheduleRecurringOnSave;
				if (!ExcludedFields.Contains(Fields.IsSchedulingActivityType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsSchedulingActivityType)))
					template.IsSchedulingActivityType = ParentEntity.IsSchedulingActivityType;
				if (!ExcludedFields.Contains(Fields.IsShowAsHistory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsShowAsHistory)))
					template.IsShowAsHistory = ParentEntity.IsShowAsHistory;
				if (!ExcludedFields.Contains(Fields.IsStockMovementIn) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsStockMovementIn)))
					template.IsStockMovementIn = ParentEntity.IsStockMovementIn;
				if (!ExcludedFields.Contains(Fields.IsStockMovementOut) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsStockMovementOut)))
					template.IsStockMovementOut = ParentEntity.IsStockMovementOut;
				if (!ExcludedFields.Contains(Fields.IsStockReferenceToSop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsStockReferenceToSop)))
					template.IsStockReferenceToSop = ParentEntity.IsStockReferenceToSop;
				if (!ExcludedFields.Contains(Fields.IsWorksheetConsumable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorksheetConsumable)))
					template.IsWorksheetConsumable = ParentEntity.IsWorksheetConsumable;
				if (!ExcludedFields.Contains(Fields.IsWorksheetExpense) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorksheetExpense)))
					template.IsWorksheetExpense = ParentEntity.IsWorksheetExpense;
				if (!ExcludedFields.Contains(Fields.IsWorksheetPart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorksheetPart)))
					template.IsWorksheetPart = ParentEntity.IsWorksheetPart;
				if (!ExcludedFields.Contains(Fields.IsWorksheetRequest) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorksheetRequest)))
					template.IsWorksheetRequest = ParentEntity.IsWorksheetRequest;
				if (!ExcludedFields.Contains(Fields.IsWorksheetTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IsWorksheetTime)))
					template.IsWorksheetTime = ParentEntity.IsWorksheetTime;
				if (!ExcludedFields.Contains(Fields.MinimumMinutesCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumMinutesCharge)))
					template.MinimumMinutesCharge = ParentEntity.MinimumMinutesCharge;
				if (!ExcludedFields.Contains(Fields.PercentageUplift) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PercentageUplift)))
					template.PercentageUplift = ParentEntity.PercentageUplift;
				if (!ExcludedFields.Contains(Fields.PurchaseAnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAnalysisCode)))
					template.PurchaseAnalysisCode = ParentEntity.PurchaseAnalysisCode;
				// RecordStatus is copied like any other field, so copying from a record in state 2
				// gives a new record that is also in state 2 unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.RoundToMinutesCharge) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundToMinutesCharge)))
					template.RoundToMinutesCharge = ParentEntity.RoundToMinutesCharge;
				if (!ExcludedFields.Contains(Fields.SalesAnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAnalysisCode)))
					template.SalesAnalysisCode = ParentEntity.SalesAnalysisCode;
				if (!ExcludedFields.Contains(Fields.Schdopt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Schdopt)))
					template.Schdopt = ParentEntity.Schdopt;
				if (!ExcludedFields.Contains(Fields.Status) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status)))
					template.Status = ParentEntity.Status;

			}

			/// <summary>
			/// Builds a new activity type and fills it from this request's source entity using the
			/// current include and exclude lists.
			/// </summary>
			public CRMActivityType AsCRMActivityType()
			{
				CRMActivityType result;

				// A context-bound copy gets a new record id but no database defaults, so any field
				// left out by WithFields or ExceptFields keeps the plain value of its type (empty
				// is null for strings, 0 for numbers, false for flags, DateTime.MinValue for
				// dates). A copy made without a context has no record id assigned here and no
				// parent context.
				if (ParentEntity.ParentContext != null)
					result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCRMActivityType(initialiseValues:false, initialiseRecordId:true);
				else
					result = new CRMActivityType();

				// Into runs after the target has its new id, and RecordId is not in Fields, so the
				// copy never overwrites the new key with the source key.
				Into(result);
				return result;
			}
		}
	}
}
