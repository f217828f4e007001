/*
 * Maps one row of the lphead table to an entity whose properties carry column, display-name and
 * validation attributes, and adds a field-by-field copy builder. A new record can come from the
 * context-aware constructor. It stores the context, then can fill string fields with empty strings
 * and stamp the record dates and status, then can allocate a RecordId. CopyRecord passes the
 * entity to a nested request object. Callers can narrow the field set with WithFields or
 * ExceptFields, then finish with Into, which overwrites an existing instance, or
 * AsEditionPurchaseOrder, which creates the target first. The nested Fields enum names the
 * properties the copy can move.
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
/// <summary>
/// Purchase orders
/// </summary>

[Table("lphead")]
public class EditionPurchaseOrder : CoreModelClass
{
	/// <summary>
	/// Returns the same name as the Table attribute on the class. If the table name changes, the
	/// attribute, this override and GetDatabaseTableName must all change together.
	/// </summary>
	public override string GetTableName()
	{
	    return "lphead";
	}

	/// <summary>
	/// Static counterpart for callers that have no instance; it returns the same literal as
	/// GetTableName.
	/// </summary>
	public static string GetDatabaseTableName()
	{
	    return "lphead";
	}

	/// <summary>
	/// Constructor for EditionPurchaseOrder
	/// </summary>
	public EditionPurchaseOrder()
	{
	
	}

	/// <summary>
	/// Constructor for EditionPurchaseOrder
	/// </summary>
	
	public EditionPurchaseOrder(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
	{
	    // The context is stored before either optional step runs. AsEditionPurchaseOrder later
	    // checks it to decide how to create a copy target.
	    ParentContext = parentContext;
	
	    // With setDefaultValues false, string properties stay null, decimals zero and flags false.
	    // The two non-nullable record dates stay at DateTime.MinValue, and RecordStatus stays 0,
	    // which RecordStatusType reads as UnknownType.
	    if (setDefaultValues)
	        SetDefaultValues();		
	
	    // The two flags are independent, so an id can be allocated without defaults and defaults
	    // can be set without an id.
	    if (setRecordNewId)
		SetNewRecordId();
	}

	/// <summary>
	/// Method to default field values
	/// </summary>
	public void SetDefaultValues()
	{

		// Only string columns get defaults here, and they become empty strings, not null. Decimal,
		// bool and nullable DateTime properties such as TotalValue, CancelledOrder and DateCreated
		// keep whatever value they already held, so calling this on a loaded record leaves them as
		// they were.
		PurchaseOrderReference = "";
		SupplierAccountCode = "";
		IntendedWarehouseReference = "";
		DeliveryName = "";
		DeliveryAddress1 = "";
		DeliveryAddress2 = "";
		DeliveryAddress3 = "";
		DeliveryAddress4 = "";
		DeliveryPostCode = "";
		DeliveryPhoneNumber = "";
		DeliveryFaxNumber = "";
		Contact = "";
		NarrativeLine1 = "";
		NarrativeLine2 = "";
		PurchaseOrderImage = "";
		CurrencyCode = "";
		// Creation and amendment times are strings in this model, so their default is an empty
		// string. The matching DateCreated and DateLastAmendment dates are not set here and stay
		// null on a new instance.
		TimeCreated = "";
		UserCreated = "";
		TimeLastAmendment = "";
		UserLastAmended = "";
		Comments = "";
		TextImage = "";
		Reference = "";
		EdiStatus = "";
		EdiTime = "";
		EdiFilename = "";
		EdiReferenceNo = "";
		EdiUniqueIdent = "";
		LedgerAccountCode = "";
		// These map to the datecreated and datemodified columns, which are separate from sq_crdate
		// and sq_amdate. Both carry OperaRequired as dates, so a record built without defaults
		// holds DateTime.MinValue in them until they are assigned.
		RecordCreationDate = Now();
		RecordLastModifiedDate = Now();
		// 1 is the code the RecordStatusType getter reads as Active.
		RecordStatus = 1;
	}

	/// <summary>
	/// Method to allocate a new Id to the RecordId field.
	/// </summary>
	public void SetNewRecordId()
	{
	    // Replaces any existing RecordId with the value from NewId on the base class.
	    RecordId = NewId();
	}

	/// <summary>
	/// Record copying to another instance of EditionPurchaseOrder
	/// </summary>
	public EditionPurchaseOrderCopyRecordRequest CopyRecord()
	{
	    // Starts a copy with empty include and exclude lists, which means every field in the
	    // Fields enum is copied unless the request is narrowed before Into or
	    // AsEditionPurchaseOrder runs.
	    return new EditionPurchaseOrderCopyRecordRequest(this);
	}

	/// <summary>
	/// Each mapped property is paired with a NotMapped alias named after its column. The aliases
	/// are marked Obsolete with error set to true, so any code that uses them fails to compile and
	/// must use the descriptive property.
	/// </summary>
	[Column("lh_ref")]
	[Display(Name = "P/Order Reference")]
	public virtual string PurchaseOrderReference { get; set; }

	/// <summary>
	/// NotMapped keeps the alias out of the table mapping, so the lh_ref column is read and written
	/// only through PurchaseOrderReference.
	/// </summary>
	[NotMapped]
	[Obsolete("Use property 'PurchaseOrderReference' instead.", true)] 
	public virtual string _lh_ref { get; set; } 

	[Column("lh_account")]
	[Display(Name = "Supplier")]
	public virtual string SupplierAccountCode { get; set; }

	[NotMapped]
	[Obsolete("Use property 'SupplierAccountCode' instead.", true)] 
	public virtual string _lh_account { get; set; } 

	/// <summary>
	/// Range is checked by DataAnnotations validation, not by the setter. Assigning 100000
	/// succeeds, and only a validation pass reports it as outside -9999 to 99999.
	/// </summary>
	[Column("lh_odisc")]
	[Display(Name = "Overall Discount")]
	[Range(typeof(decimal),"-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal OverallDiscount { get; set; }

	[NotMapped]
	[Obsolete("Use property 'OverallDiscount' instead.", true)] 
	public virtual decimal _lh_odisc { get; set; } 

	[Column("lh_cancel")]
	[Display(Name = "Cancelled Order")]
	public virtual bool CancelledOrder { get; set; }

	[NotMapped]
	[Obsolete("Use property 'CancelledOrder' instead.", true)] 
	public virtual bool _lh_cancel { get; set; } 

	[Column("lh_cwcode")]
	[Display(Name = "Intended Warehouse")]
	public virtual string IntendedWarehouseReference { get; set; }

	[NotMapped]
	[Obsolete("Use property 'IntendedWarehouseReference' instead.", true)] 
	public virtual string _lh_cwcode { get; set; } 

	[Column("lh_delnam")]
	[Display(Name = "Delivery Name")]
	public virtual string DeliveryName { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryName' instead.", true)] 
	public virtual string _lh_delnam { get; set; } 

	[Column("lh_delad1")]
	[Display(Name = "Delivery Address 1")]
	public virtual string DeliveryAddress1 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryAddress1' instead.", true)] 
	public virtual string _lh_delad1 { get; set; } 

	[Column("lh_delad2")]
	[Display(Name = "Delivery Address 2")]
	public virtual string DeliveryAddress2 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryAddress2' instead.", true)] 
	public virtual string _lh_delad2 { get; set; } 

	[Column("lh_delad3")]
	[Display(Name = "Delivery Address 3")]
	public virtual string DeliveryAddress3 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryAddress3' instead.", true)] 
	public virtual string _lh_delad3 { get; set; } 

	[Column("lh_delad4")]
	[Display(Name = "Delivery Address 4")]
	public virtual string DeliveryAddress4 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryAddress4' instead.", true)] 
	public virtual string _lh_delad4 { get; set; } 

	[Column("lh_deladpc")]
	[Display(Name = "Delivery Post Code")]
	public virtual string DeliveryPostCode { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryPostCode' instead.", true)] 
	public virtual string _lh_deladpc { get; set; } 

	[Column("lh_deltele")]
	[Display(Name = "Delivery Phone No.")]
	public virtual string DeliveryPhoneNumber { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryPhoneNumber' instead.", true)] 
	public virtual string _lh_deltele { get; set; } 

	[Column("lh_delfax")]
	[Display(Name = "Delivery Fax Number")]
	public virtual string DeliveryFaxNumber { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DeliveryFaxNumber' instead.", true)] 
	public virtual string _lh_delfax { get; set; } 

	[Column("lh_contact")]
	[Display(Name = "Contact")]
	public virtual string Contact { get; set; }

	[NotMapped]
	[Obsolete("Use property 'Contact' instead.", true)] 
	public virtual string _lh_contact { get; set; } 

	[Column("lh_narr1")]
	[Display(Name = "Narrative Line 1")]
	public virtual string NarrativeLine1 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'NarrativeLine1' instead.", true)] 
	public virtual string _lh_narr1 { get; set; } 

	[Column("lh_narr2")]
	[Display(Name = "Narrative Line 2")]
	public virtual string NarrativeLine2 { get; set; }

	[NotMapped]
	[Obsolete("Use property 'NarrativeLine2' instead.", true)] 
	public virtual string _lh_narr2 { get; set; } 

	[Column("lh_porder")]
	[Display(Name = "Purchase Order Image")]
	public virtual string PurchaseOrderImage { get; set; }

	[NotMapped]
	[Obsolete("Use property 'PurchaseOrderImage' instead.", true)] 
	public virtual string _lh_porder { get; set; } 

	[Column("lh_currcy")]
	[Display(Name = "Currency")]
	public virtual string CurrencyCode { get; set; }

	[NotMapped]
	[Obsolete("Use property 'CurrencyCode' instead.", true)] 
	public virtual string _lh_currcy { get; set; } 

	/// <summary>
	/// ExchangeRate and MultiplyIndicator are separate Fields members, so a WithFields list that
	/// names only one of them copies the rate without the flag, or the flag without the rate.
	/// </summary>
	[Column("lh_exrate")]
	[Display(Name = "Exchange Rate")]
	[Range(typeof(decimal),"-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal ExchangeRate { get; set; }

	[NotMapped]
	[Obsolete("Use property 'ExchangeRate' instead.", true)] 
	public virtual decimal _lh_exrate { get; set; } 

	[Column("lh_exmult")]
	[Display(Name = "Multiply Indicator")]
	public virtual bool MultiplyIndicator { get; set; }

	[NotMapped]
	[Obsolete("Use property 'MultiplyIndicator' instead.", true)] 
	public virtual bool _lh_exmult { get; set; } 

	/// <summary>
	/// Stored as a decimal with Range 0 to 9. The range check accepts any value inside those
	/// bounds, so 2.5 passes while 10 fails.
	/// </summary>
	[Column("lh_dplace")]
	[Display(Name = "Decimal Places")]
	[Range(typeof(decimal),"0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal DecimalPlaces { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DecimalPlaces' instead.", true)] 
	public virtual decimal _lh_dplace { get; set; } 

	/// <summary>
	/// The bounds are asymmetric: -99999999999 up to 999999999999, one more digit on the positive
	/// side.
	/// </summary>
	[Column("lh_totval")]
	[Display(Name = "Total Value")]
	[Range(typeof(decimal),"-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal TotalValue { get; set; }

	[NotMapped]
	[Obsolete("Use property 'TotalValue' instead.", true)] 
	public virtual decimal _lh_totval { get; set; } 

	/// <summary>
	/// Nullable, and not set by SetDefaultValues, unlike RecordCreationDate, so a new record leaves
	/// it null until assigned. The copy request does carry it across.
	/// </summary>
	[Column("sq_crdate")]
	[Display(Name = "Date Created")]
	public virtual DateTime? DateCreated { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DateCreated' instead.", true)] 
	public virtual DateTime? _sq_crdate { get; set; } 

	[Column("sq_crtime")]
	[Display(Name = "Time Created")]
	public virtual string TimeCreated { get; set; }

	[NotMapped]
	[Obsolete("Use property 'TimeCreated' instead.", true)] 
	public virtual string _sq_crtime { get; set; } 

	[Column("sq_cruser")]
	[Display(Name = "User Created")]
	public virtual string UserCreated { get; set; }

	[NotMapped]
	[Obsolete("Use property 'UserCreated' instead.", true)] 
	public virtual string _sq_cruser { get; set; } 

	[Column("sq_amdate")]
	[Display(Name = "Date Last Amendment")]
	public virtual DateTime? DateLastAmendment { get; set; }

	[NotMapped]
	[Obsolete("Use property 'DateLastAmendment' instead.", true)] 
	public virtual DateTime? _sq_amdate { get; set; } 

	[Column("sq_amtime")]
	[Display(Name = "Time Last Amendment")]
	public virtual string TimeLastAmendment { get; set; }

	[NotMapped]
	[Obsolete("Use property 'TimeLastAmendment' instead.", true)] 
	public virtual string _sq_amtime { get; set; } 

	[Column("sq_amuser")]
	[Display(Name = "User Last Amended")]
	public virtual string UserLastAmended { get; set; }

	[NotMapped]
	[Obsolete("Use property 'UserLastAmended' instead.", true)] 
	public virtual string _sq_amuser { get; set; } 

	[Column("sq_memo")]
	[Display(Name = "Comments")]
	public virtual string Comments { get; set; }

	[NotMapped]
	[Obsolete("Use property 'Comments' instead.", true)] 
	public virtual string _sq_memo { get; set; } 

	[Column("lh_txtrep")]
	[Display(Name = "Text Image")]
	public virtual string TextImage { get; set; }

	[NotMapped]
	[Obsolete("Use property 'TextImage' instead.", true)] 
	public virtual string _lh_txtrep { get; set; } 

	/// <summary>
	/// A flag, while TextImage and PurchaseOrderImage are strings. Only the strings get empty
	/// defaults, so this stays false on a new record.
	/// </summary>
	[Column("lh_binrep")]
	[Display(Name = "Binary Image")]
	public virtual bool BinaryImage { get; set; }

	[NotMapped]
	[Obsolete("Use property 'BinaryImage' instead.", true)] 
	public virtual bool _lh_binrep { get; set; } 

	[Column("lh_ref2")]
	[Display(Name = "Reference")]
	public virtual string Reference { get; set; }

	[NotMapped]
	[Obsolete("Use property 'Reference' instead.", true)] 
	public virtual string _lh_ref2 { get; set; } 

	[Column("lh_edi")]
	[Display(Name = "EDI Processed")]
	public virtual bool EdiProcessed { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiProcessed' instead.", true)] 
	public virtual bool _lh_edi { get; set; } 

	[Column("lh_editx")]
	[Display(Name = "EDI Transmission No")]
	[Range(typeof(decimal),"-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal EdiTransmissionNo { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiTransmissionNo' instead.", true)] 
	public virtual decimal _lh_editx { get; set; } 

	/// <summary>
	/// Validation accepts -9 through 99. As with the other Range checks, an out-of-range value is
	/// stored and only rejected when validation runs.
	/// </summary>
	[Column("lh_edivn")]
	[Display(Name = "EDI Version No")]
	[Range(typeof(decimal),"-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
	public virtual decimal EdiVersionNo { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiVersionNo' instead.", true)] 
	public virtual decimal _lh_edivn { get; set; } 

	[Column("lh_edistat")]
	[Display(Name = "EDI Status")]
	public virtual string EdiStatus { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiStatus' instead.", true)] 
	public virtual string _lh_edistat { get; set; } 

	[Column("lh_edidate")]
	[Display(Name = "EDI Date")]
	public virtual DateTime? EdiDate { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiDate' instead.", true)] 
	public virtual DateTime? _lh_edidate { get; set; } 

	[Column("lh_editime")]
	[Display(Name = "EDI Time")]
	public virtual string EdiTime { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiTime' instead.", true)] 
	public virtual string _lh_editime { get; set; } 

	[Column("lh_edifile")]
	[Display(Name = "EDI Filename")]
	public virtual string EdiFilename { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiFilename' instead.", true)] 
	public virtual string _lh_edifile { get; set; } 

	[Column("lh_ediref")]
	[Display(Name = "EDI Reference No")]
	public virtual string EdiReferenceNo { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiReferenceNo' instead.", true)] 
	public virtual string _lh_ediref { get; set; } 

	[Column("lh_unique")]
	[Display(Name = "EDI Unique Ident")]
	public virtual string EdiUniqueIdent { get; set; }

	[NotMapped]
	[Obsolete("Use property 'EdiUniqueIdent' instead.", true)] 
	public virtual string _lh_unique { get; set; } 

	[Column("lh_ledger")]
	[Display(Name = "Ledger a/c code")]
	public virtual string LedgerAccountCode { get; set; }

	[NotMapped]
	[Obsolete("Use property 'LedgerAccountCode' instead.", true)] 
	public virtual string _lh_ledger { get; set; } 

	/// <summary>
	/// Required as a date through OperaRequired. This and RecordLastModifiedDate have no Fields
	/// member and no test in Into, so a copy never changes them on the target.
	/// </summary>
	[Column("datecreated")]
	[Display(Name = "Date created")]
    [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	public virtual DateTime RecordCreationDate { get; set; }

	[NotMapped]
	[Obsolete("Use property 'RecordCreationDate' instead.", true)] 
	public virtual DateTime _datecreated { get; set; } 

	[Column("datemodified")]
	[Display(Name = "Date modified")]
    [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
	public virtual DateTime RecordLastModifiedDate { get; set; }

	[NotMapped]
	[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)] 
	public virtual DateTime _datemodified { get; set; } 

	/// <summary>
	/// Raw status code behind RecordStatusType. It is stored as a short, and the copy request moves
	/// it as Fields.RecordStatus.
	/// </summary>
	[Column("state")]
	[Display(Name = "State")]
    [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
	public virtual short RecordStatus { get; set; }

	[NotMapped]
	[Obsolete("Use property 'RecordStatus' instead.", true)] 
	public virtual short _state { get; set; } 


	[NotMapped]
    [Computed]
	public RecordStatusTypes RecordStatusType
	{
		get
		{
			// Codes 1, 2 and 3 are the only ones recognised. For example, RecordStatus 0 on a
			// record built without defaults reads as UnknownType, and so does any other unlisted
			// code.
			const short iActive = 1;
			const short iDeleted = 2;
			const short iTransaction = 3;
			
		    if (RecordStatus == iActive)
			    return RecordStatusTypes.Active;
			else if (RecordStatus == iDeleted)
			    return RecordStatusTypes.Deleted;
			else if (RecordStatus == iTransaction)
			    return RecordStatusTypes.Transaction;
			else
                return RecordStatusTypes.UnknownType;
		}
		// Only Active and Deleted are handled. Assigning Transaction or UnknownType leaves
		// RecordStatus at its current value, so code that needs status 3 has to set RecordStatus
		// directly.
		set
		{
			switch(value) 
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
    /// Builder returned by CopyRecord. It is nested in the entity class, so outside code names it
    /// EditionPurchaseOrder.EditionPurchaseOrderCopyRecordRequest. The lists only take effect when
    /// Into runs, so WithFields and ExceptFields can be called in either order beforehand.
    /// </summary>
    public class EditionPurchaseOrderCopyRecordRequest
    {
       /// <summary>
       /// An empty list means no inclusion filter, so every field passes unless it is excluded.
       /// </summary>
       private List<Fields> IncludedFields { get; set; } = new List<Fields>();
       /// <summary>
       /// Tested first in Into, so a field named in both lists is not copied.
       /// </summary>
       private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
       /// <summary>
       /// Source of every copied value. Values are read when Into runs, not when the request is
       /// created, so changes made to the entity after CopyRecord still appear in the copy.
       /// </summary>
       private EditionPurchaseOrder ParentEntity { get; set; }
       private EditionPurchaseOrder TemplateSalesAccount { get; set; }

        public EditionPurchaseOrderCopyRecordRequest(EditionPurchaseOrder entity)
        {
           ParentEntity = entity;
        }

        /// <summary>
        /// Use WithFields to return only the specified fields within the Copy Record process.
        /// </summary>
        public EditionPurchaseOrderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
        {
           // Replaces any earlier list rather than extending it. WithFields(Contact) followed by
           // WithFields(Comments) copies only Comments. The separate first parameter means at
           // least one field must be named.
           IncludedFields = fields.ToList();
           // The required field is appended after the params fields. Duplicates and ordering make
           // no difference, because Into only tests membership.
           IncludedFields.Add(field);

           return this;
        }

        /// <summary>
        /// Use ExceptFields to return all but the specified fields within the Copy Record process
        /// </summary>
        public EditionPurchaseOrderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
        {
           // Follows the same replacement rule as WithFields. Combined with an inclusion list,
           // exclusion wins: WithFields(Contact, Comments) then ExceptFields(Comments) copies only
           // Contact.
           ExcludedFields = fields.ToList();
           ExcludedFields.Add(field);

           return this;
        }

        /// <summary>
        /// Performs the Copy Record process writing field contents into the specified EditionPurchaseOrder instance.
        /// </summary>
        /// <param name="template">Record instance of EditionPurchaseOrder</param>
        public void Into(EditionPurchaseOrder template)
        {
        
            // Every field uses the same test: not excluded, and either no inclusion list or listed
            // in it. With both lists empty, all fields below are copied. Fields that are skipped
            // keep the template's existing values. RecordId and ParentContext are not touched
            // here.
            if ( ExcludedFields.Contains(Fields.BinaryImage) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinaryImage) == true))
                template.BinaryImage = ParentEntity.BinaryImage;

            if ( ExcludedFields.Contains(Fields.CancelledOrder) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CancelledOrder) == true))
                template.CancelledOrder = ParentEntity.CancelledOrder;

            if ( ExcludedFields.Contains(Fields.Comments) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments) == true))
                template.Comments = ParentEntity.Comments;

            if ( ExcludedFields.Contains(Fields.Contact) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact) == true))
                template.Contact = ParentEntity.Contact;

            if ( ExcludedFields.Contains(Fields.CurrencyCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode) == true))
                template.CurrencyCode = ParentEntity.CurrencyCode;

            // A plain assignment of a nullable value, so a null DateCreated on the source clears a
            // date already set on the template.
            if ( ExcludedFields.Contains(Fields.DateCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated) == true))
                template.DateCreated = ParentEntity.DateCreated;

            if ( ExcludedFields.Contains(Fields.DateLastAmendment) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment) == true))
                template.DateLastAmendment = ParentEntity.DateLastAmendment;

            if ( ExcludedFields.Contains(Fields.DecimalPlaces) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecimalPlaces) == true))
                template.DecimalPlaces = ParentEntity.DecimalPlaces;

            if ( ExcludedFields.Contains(Fields.DeliveryAddress1) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress1) == true))
                template.DeliveryAddress1 = ParentEntity.DeliveryAddress1;

            if ( ExcludedFields.Contains(Fields.DeliveryAddress2) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress2) == true))
                template.DeliveryAddress2 = ParentEntity.DeliveryAddress2;

            if ( ExcludedFields.Contains(Fields.DeliveryAddress3) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress3) == true))
                template.DeliveryAddress3 = ParentEntity.DeliveryAddress3;

            if ( ExcludedFields.Contains(Fields.DeliveryAddress4) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress4) == true))
                template.DeliveryAddress4 = ParentEntity.DeliveryAddress4;

            if ( ExcludedFields.Contains(Fields.DeliveryFaxNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryFaxNumber) == true))
                template.DeliveryFaxNumber = ParentEntity.DeliveryFaxNumber;

            if ( ExcludedFields.Contains(Fields.DeliveryName) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryName) == true))
                template.DeliveryName = ParentEntity.DeliveryName;

            if ( ExcludedFields.Contains(Fields.DeliveryPhoneNumber) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryPhoneNumber) == true))
                template.DeliveryPhoneNumber = ParentEntity.DeliveryPhoneNumber;

            if ( ExcludedFields.Contains(Fields.DeliveryPostCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryPostCode) == true))
                template.DeliveryPostCode = ParentEntity.DeliveryPostCode;

            if ( ExcludedFields.Contains(Fields.EdiDate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiDate) == true))
                template.EdiDate = ParentEntity.EdiDate;

            if ( ExcludedFields.Contains(Fields.EdiFilename) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiFilename) == true))
                template.EdiFilename = ParentEntity.EdiFilename;

            if ( ExcludedFields.Contains(Fields.EdiProcessed) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiProcessed) == true))
                template.EdiProcessed = ParentEntity.EdiProcessed;

            if ( ExcludedFields.Contains(Fields.EdiReferenceNo) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiReferenceNo) == true))
                template.EdiReferenceNo = ParentEntity.EdiReferenceNo;

            if ( ExcludedFields.Contains(Fields.EdiStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiStatus) == true))
                template.EdiStatus = ParentEntity.EdiStatus;

            if ( ExcludedFields.Contains(Fields.EdiTime) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTime) == true))
                template.EdiTime = ParentEntity.EdiTime;

            if ( ExcludedFields.Contains(Fields.EdiTransmissionNo) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiTransmissionNo) == true))
                template.EdiTransmissionNo = ParentEntity.EdiTransmissionNo;

            if ( ExcludedFields.Contains(Fields.EdiUniqueIdent) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiUniqueIdent) == true))
                template.EdiUniqueIdent = ParentEntity.EdiUniqueIdent;

            if ( ExcludedFields.Contains(Fields.EdiVersionNo) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EdiVersionNo) == true))
                template.EdiVersionNo = ParentEntity.EdiVersionNo;

            if ( ExcludedFields.Contains(Fields.ExchangeRate) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate) == true))
                template.ExchangeRate = ParentEntity.ExchangeRate;

            if ( ExcludedFields.Contains(Fields.IntendedWarehouseReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouseReference) == true))
                template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;

            if ( ExcludedFields.Contains(Fields.LedgerAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerAccountCode) == true))
                template.LedgerAccountCode = ParentEntity.LedgerAccountCode;

            if ( ExcludedFields.Contains(Fields.MultiplyIndicator) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplyIndicator) == true))
                template.MultiplyIndicator = ParentEntity.MultiplyIndicator;

            if ( ExcludedFields.Contains(Fields.NarrativeLine1) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine1) == true))
                template.NarrativeLine1 = ParentEntity.NarrativeLine1;

            if ( ExcludedFields.Contains(Fields.NarrativeLine2) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine2) == true))
                template.NarrativeLine2 = ParentEntity.NarrativeLine2;

            if ( ExcludedFields.Contains(Fields.OverallDiscount) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount) == true))
                template.OverallDiscount = ParentEntity.OverallDiscount;

            if ( ExcludedFields.Contains(Fields.PurchaseOrderImage) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderImage) == true))
                template.PurchaseOrderImage = ParentEntity.PurchaseOrderImage;

            if ( ExcludedFields.Contains(Fields.PurchaseOrderReference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderReference) == true))
                template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;

            // Copies the raw code, so a status that RecordStatusType reads as Transaction or
            // UnknownType is carried over unchanged, unlike assigning through the RecordStatusType
            // setter.
            if ( ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus) == true))
                template.RecordStatus = ParentEntity.RecordStatus;

            if ( ExcludedFields.Contains(Fields.Reference) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference) == true))
                template.Reference = ParentEntity.Reference;

            if ( ExcludedFields.Contains(Fields.SupplierAccountCode) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SupplierAccountCode) == true))
                template.SupplierAccountCode = ParentEntity.SupplierAccountCode;

            if ( ExcludedFields.Contains(Fields.TextImage) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextImage) == true))
                template.TextImage = ParentEntity.TextImage;

            if ( ExcludedFields.Contains(Fields.TimeCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated) == true))
                template.TimeCreated = ParentEntity.TimeCreated;

            if ( ExcludedFields.Contains(Fields.TimeLastAmendment) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment) == true))
                template.TimeLastAmendment = ParentEntity.TimeLastAmendment;

            if ( ExcludedFields.Contains(Fields.TotalValue) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalValue) == true))
                template.TotalValue = ParentEntity.TotalValue;

            if ( ExcludedFields.Contains(Fields.UserCreated) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated) == true))
                template.UserCreated = ParentEntity.UserCreated;

            if ( ExcludedFields.Contains(Fields.UserLastAmended) == false && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended) == true))
                template.UserLastAmended = ParentEntity.UserLastAmended;
        }

        /// <summary>
        /// Performs the Copy Record process creating and returning a new instance of EditionPurchaseOrder.
        /// </summary>
        public EditionPurchaseOrder AsEditionPurchaseOrder()
        {
            // With a context, the target comes from the context's GetNewEditionPurchaseOrder,
            // called with false and true. Without a context, the parameterless constructor is
            // used, so RecordId, the record dates and any field left out of the copy stay at their
            // type defaults, such as null strings and RecordStatus 0 when RecordStatus is
            // excluded.
            var iInstance = (ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewEditionPurchaseOrder(false, true) : new EditionPurchaseOrder());

            // Into then overwrites every field the request allows, replacing whatever the creation
            // step put in them.
            Into(iInstance);

            // The source entity is only read during the copy, so it is returned to the caller
            // unchanged alongside this new instance.
            return iInstance;
        }
    }

    /// <summary>
    /// Names the properties the copy request can move, each matched by one test in Into. For a new
    /// mapped property to be copyable, it needs both a member here and a matching test there.
    /// Outside the class, callers write EditionPurchaseOrder.Fields.
    /// </summary>
    public enum Fields
    {
      /// <summary>
      /// Members are listed alphabetically, the same order as the tests in Into. The lists are
      /// checked by membership, so this order does not change which fields are copied.
      /// </summary>
      BinaryImage
    , CancelledOrder
    , Comments
    , Contact
    , CurrencyCode
    , DateCreated
    , DateLastAmendment
    , DecimalPlaces
    , DeliveryAddress1
    , DeliveryAddress2
    , DeliveryAddress3
    , DeliveryAddress4
    , DeliveryFaxNumber
    , DeliveryName
    , DeliveryPhoneNumber
    , DeliveryPostCode
    , EdiDate
    , EdiFilename
    , EdiProcessed
    , EdiReferenceNo
    , EdiStatus
    , EdiTime
    , EdiTransmissionNo
    , EdiUniqueIdent
    , EdiVersionNo
    , ExchangeRate
    , IntendedWarehouseReference
    , LedgerAccountCode
    , MultiplyIndicator
    , NarrativeLine1
    , NarrativeLine2
    , OverallDiscount
    , PurchaseOrderImage
    , PurchaseOrderReference
    , RecordStatus
    , Reference
    , SupplierAccountCode
    , TextImage
    , TimeCreated
    , TimeLastAmendment
    , TotalValue
    , UserCreated
    , UserLastAmended
    }
}

}
