/*
 * Maps rows of the "nvat" table to an entity whose properties carry the nv_ column names. The
 * single-letter codes in Type and VatType are turned into enums and display labels. A construction
 * path can fill defaults and a new record id, and a fluent copy request moves chosen fields from
 * this record into another one. A caller gets the request from CopyRecord, narrows it with
 * WithFields or ExceptFields, then ends with Into (existing target) or AsNominalVatTransfer (new
 * target).
 */
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The name given here must match what GetTableName and GetDatabaseTableName return; change all
	/// three together.
	/// </summary>
	[Table("nvat")]
	public class NominalVatTransfer : CoreModelClass
	{
		public override string GetTableName()
		{
			return "nvat";
		}

		/// <summary>
		/// Static twin of GetTableName, so callers can get the table name without creating an
		/// instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "nvat";
		}

		/// <summary>
		/// Leaves every property at its CLR default: strings null, decimals 0, dates null or
		/// MinValue, and RecordStatus 0, which RecordStatusType reads as UnknownType.
		/// </summary>
		public NominalVatTransfer() { }

		/// <summary>
		/// ParentContext is set before either initialiser runs, and defaults are applied before the
		/// id is assigned.
		/// </summary>
		public NominalVatTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues)
				SetDefaultValues();
			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Only the strings, the two audit dates and RecordStatus are set; PostingDate,
		/// CreationDate and TaxPointDate stay null, and Advanced and the decimals keep their
		/// defaults. Empty Type and VatType make the enum properties read Unknown and the display
		/// texts read "".
		/// </summary>
		public void SetDefaultValues()
		{							
			AccountCode = "";			
			CostCentreCode = "";						
			Reference = "";			
			Type = "";						
			VatCountry = "";			
			VatType = "";			
			VatCode = "";									
			Comment = "";
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reports as Active.
			RecordStatus = 1;			
		}

		/// <summary>
		/// Called by the constructor when setRecordNewId is true; it can also be called later to
		/// give the record a fresh id.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = this.NewId();
		}
				
		/// <summary>
		/// Only binds this record as the copy source; nothing is copied until Into or
		/// AsNominalVatTransfer is called on the returned request.
		/// </summary>
		public NominalVatTransferCopyRecordRequest CopyRecord()
		{
			return new NominalVatTransferCopyRecordRequest(this);
		}
		
		#region Fields
/// <summary>
/// Each mapped property is followed by a NotMapped alias named after its column. Its Obsolete
/// attribute has error set to true, so any use of the alias fails to compile and points to the
/// named property.
/// </summary>
[Column("nv_acnt"), Display(Name ="Account")]
public virtual string AccountCode { get; set; }
[NotMapped, Obsolete("Use property 'AccountCode' instead.", true)]
public virtual string _nv_acnt { get; set; }
[Column("nv_cntr"), Display(Name ="Cost Centre")]
public virtual string CostCentreCode { get; set; }
[NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
public virtual string _nv_cntr { get; set; }
[Column("nv_date"), Display(Name ="Posting Date")]
public virtual DateTime? PostingDate { get; set; }
[NotMapped, Obsolete("Use property 'PostingDate' instead.", true)]
public virtual DateTime? _nv_date { get; set; }
[Column("nv_crdate"), Display(Name ="Creation Date")]
public virtual DateTime? CreationDate { get; set; }
[NotMapped, Obsolete("Use property 'CreationDate' instead.", true)]
public virtual DateTime? _nv_crdate { get; set; }
[Column("nv_taxdate"), Display(Name ="Tax Point Date")]
public virtual DateTime? TaxPointDate { get; set; }
[NotMapped, Obsolete("Use property 'TaxPointDate' instead.", true)]
public virtual DateTime? _nv_taxdate { get; set; }
[Column("nv_ref"), Display(Name ="Reference")]
public virtual string Reference { get; set; }
[NotMapped, Obsolete("Use property 'Reference' instead.", true)]
public virtual string _nv_ref { get; set; }
[Column("nv_type"), Display(Name ="Type")]
public virtual string Type { get; set; }
[NotMapped, Obsolete("Use property 'Type' instead.", true)]
public virtual string _nv_type { get; set; }
[Column("nv_advance"), Display(Name ="Advanced")]
public virtual bool Advanced { get; set; }
[NotMapped, Obsolete("Use property 'Advanced' instead.", true)]
public virtual bool _nv_advance { get; set; }
/// <summary>
/// Validation accepts values from -99999999999 up to 999999999999; for example, 1000000000000 fails
/// with the message given.
/// </summary>
[Column("nv_value"), Display(Name ="Goods Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
public virtual decimal GoodsValue { get; set; }
[NotMapped, Obsolete("Use property 'GoodsValue' instead.", true)]
public virtual decimal _nv_value { get; set; }
[Column("nv_vatval"), Display(Name ="VAT Value"), Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
public virtual decimal VatValue { get; set; }
[NotMapped, Obsolete("Use property 'VatValue' instead.", true)]
public virtual decimal _nv_vatval { get; set; }
[Column("nv_vatctry"), Display(Name ="VAT Country")]
public virtual string VatCountry { get; set; }
[NotMapped, Obsolete("Use property 'VatCountry' instead.", true)]
public virtual string _nv_vatctry { get; set; }
[Column("nv_vattype"), Display(Name ="VAT Type")]
public virtual string VatType { get; set; }
[NotMapped, Obsolete("Use property 'VatType' instead.", true)]
public virtual string _nv_vattype { get; set; }
[Column("nv_vatcode"), Display(Name ="VAT Code")]
public virtual string VatCode { get; set; }
[NotMapped, Obsolete("Use property 'VatCode' instead.", true)]
public virtual string _nv_vatcode { get; set; }
/// <summary>
/// The accepted VAT rate runs from -9999 to 99999, so a rate such as 20 passes.
/// </summary>
[Column("nv_vatrate"), Display(Name ="VAT Rate"), Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
public virtual decimal VatRate { get; set; }
[NotMapped, Obsolete("Use property 'VatRate' instead.", true)]
public virtual decimal _nv_vatrate { get; set; }
[Column("nv_comment"), Display(Name ="Comment")]
public virtual string Comment { get; set; }
[NotMapped, Obsolete("Use property 'Comment' instead.", true)]
public virtual string _nv_comment { get; set; }

		/// <summary>
		/// OperaRequired marks this as mandatory; SetDefaultValues fills it, but the parameterless
		/// constructor does not.
		/// </summary>
		[Column("datecreated"), Display(Name = "Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		// ReSharper disable once InconsistentNaming
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified"), Display(Name = "Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		// ReSharper disable once InconsistentNaming
		public virtual DateTime _datemodified { get; set; }

		[Column("state"), Display(Name = "State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		// ReSharper disable once InconsistentNaming
		public virtual short _state { get; set; }
		/// <summary>
		/// The getter maps 1, 2 and 3 to Active, Deleted and Transaction, and any other value, such
		/// as 0, to UnknownType. The setter writes only Active (1) and Deleted (2). Assigning
		/// Transaction or UnknownType leaves RecordStatus as it was.
		/// </summary>
		[NotMapped, Computed] public RecordStatusTypes RecordStatusType
		{
			get
			{
				const short activeState = 1;
				const short deletedState = 2;
				const short transactionState = 3;

				if (RecordStatus == activeState)
					return RecordStatusTypes.Active;
				if (RecordStatus == deletedState)
					return RecordStatusTypes.Deleted;
				if (RecordStatus == transactionState)
					return RecordStatusTypes.Transaction;
				return RecordStatusTypes.UnknownType;
			}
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

        #endregion


        #region Enum properties

        /// <summary>
        /// The match is exact and case-sensitive, so "C" gives Credit, while "c", "" or null gives
        /// Unknown. Setting Unknown changes nothing, so Type keeps its previous code.
        /// </summary>
        [Computed, NotMapped, Display(Name = "Type")]
        public NominalVatTransferTypeEnums TypeEnum
        {
            get
            {
                if (this.Type == "C")
                {
                    return NominalVatTransferTypeEnums.Credit;
                }
                else if (this.Type == "I")
                {
                    return NominalVatTransferTypeEnums.Invoice;
                }
                else
                {
                    return NominalVatTransferTypeEnums.Unknown;
                }
            }
            set
            {
                switch (value)
                {
                    case NominalVatTransferTypeEnums.Credit:
                        this.Type = "C";
                        break;
                    case NominalVatTransferTypeEnums.Invoice:
                        this.Type = "I";
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same codes as TypeEnum but returns a label; any other code gives "". It has no
        /// setter, so it cannot change Type.
        /// </summary>
        [Computed, Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                if (this.Type == "C")
                {
                    return "Credit";
                }
                else if (this.Type == "I")
                {
                    return "Invoice";
                }
                else
                {
                    return "";
                }
            }
        }
        /// <summary>
        /// "S", "P" and "N" give Sales, Purchase and Nominal, and anything else gives Unknown. Only
        /// these three enum values write a code back.
        /// </summary>
        [Computed, NotMapped, Display(Name = "VAT Type")]
        public NominalVatTransferVatTypeEnums VatTypeEnum
        {
            get
            {
                if (this.VatType == "S")
                {
                    return NominalVatTransferVatTypeEnums.Sales;
                }
                else if (this.VatType == "P")
                {
                    return NominalVatTransferVatTypeEnums.Purchase;
                }
                else if (this.VatType == "N")
                {
                    return NominalVatTransferVatTypeEnums.Nominal;
                }
                else
                {
                    return NominalVatTransferVatTypeEnums.Unknown;
                }
            }
            // Setting Unknown falls through the switch, so VatType keeps its current code.
            set
            {
                switch (value)
                {
                    case NominalVatTransferVatTypeEnums.Sales:
                        this.VatType = "S";
                        break;
                    case NominalVatTransferVatTypeEnums.Purchase:
                        this.VatType = "P";
                        break;
                    case NominalVatTransferVatTypeEnums.Nominal:
                        this.VatType = "N";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for VatType that follows the same mapping as VatTypeEnum, returning ""
        /// for an unmapped code.
        /// </summary>
        [Computed, Display(Name = "VAT Type")]
        public virtual string VatTypeDisplayText
        {
            get
            {
                if (this.VatType == "S")
                {
                    return "Sales";
                }
                else if (this.VatType == "P")
                {
                    return "Purchase";
                }
                else if (this.VatType == "N")
                {
                    return "Nominal";
                }
                else
                {
                    return "";
                }
            }
        }
        #endregion

        /// <summary>
        /// Holds the source record and two field lists; the rule that combines them is applied in
        /// Into, and the request itself never changes the source.
        /// </summary>
        public class NominalVatTransferCopyRecordRequest
        {
			#pragma warning disable 169 // disable unused field warning
			// ReSharper disable once UnusedAutoPropertyAccessor.Local
			private NominalVatTransfer ParentEntity { get; set; }
			// ReSharper disable once UnusedAutoPropertyAccessor.Local
			private NominalVatTransfer TemplateSalesAccount { get; set; }
			#pragma warning restore 169 // restore unused field warning
            /// <summary>
            /// An empty include list means every field is eligible, which is why copying without
            /// WithFields copies all of them.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalVatTransferCopyRecordRequest(NominalVatTransfer entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument guarantees at least one field and is appended last:
            /// WithFields(Fields.Comment, Fields.VatCode) stores [VatCode, Comment].
            /// </summary>
            public NominalVatTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list, so of ExceptFields(A).ExceptFields(B) only B
            /// stays excluded.
            /// </summary>
            public NominalVatTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each of the sixteen Fields values from the source when it is not excluded and
            /// the include list is empty or names it; exclusion wins. WithFields(VatCode,
            /// VatRate).ExceptFields(VatRate) copies only VatCode. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate and ParentContext are never copied. The template must be
            /// non-null.
            /// </summary>
            public void Into(NominalVatTransfer template)
            {
                if (!ExcludedFields.Contains(Fields.AccountCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode)))
                    template.AccountCode = ParentEntity.AccountCode;

                if (!ExcludedFields.Contains(Fields.Advanced)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Advanced)))
                    template.Advanced = ParentEntity.Advanced;

                if (!ExcludedFields.Contains(Fields.Comment)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
                    template.Comment = ParentEntity.Comment;

                if (!ExcludedFields.Contains(Fields.CostCentreCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(Fields.CreationDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;

                if (!ExcludedFields.Contains(Fields.GoodsValue)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GoodsValue)))
                    template.GoodsValue = ParentEntity.GoodsValue;

                if (!ExcludedFields.Contains(Fields.PostingDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostingDate)))
                    template.PostingDate = ParentEntity.PostingDate;

                // Copying RecordStatus also changes what the template reports through
                // RecordStatusType.
                if (!ExcludedFields.Contains(Fields.RecordStatus)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.Reference)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;

                if (!ExcludedFields.Contains(Fields.TaxPointDate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPointDate)))
                    template.TaxPointDate = ParentEntity.TaxPointDate;

                // Only the code is copied; TypeEnum and TypeDisplayText on the template follow
                // from it.
                if (!ExcludedFields.Contains(Fields.Type)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type)))
                    template.Type = ParentEntity.Type;

                if (!ExcludedFields.Contains(Fields.VatCode)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;

                if (!ExcludedFields.Contains(Fields.VatCountry)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCountry)))
                    template.VatCountry = ParentEntity.VatCountry;

                if (!ExcludedFields.Contains(Fields.VatRate)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRate)))
                    template.VatRate = ParentEntity.VatRate;

                if (!ExcludedFields.Contains(Fields.VatType)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatType)))
                    template.VatType = ParentEntity.VatType;

                if (!ExcludedFields.Contains(Fields.VatValue)
                    && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = ParentEntity.VatValue;
            }

            /// <summary>
            /// With a context, the new record comes from the context with values not initialised
            /// but a record id set. Without a context, the parameterless constructor is used, so
            /// there is no record id and strings are null. Fields that Into skips keep whatever the
            /// new record started with.
            /// </summary>
            public NominalVatTransfer AsNominalVatTransfer()
            {
                var result = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalVatTransfer(initialiseValues: false, initialiseRecordId: true)
                    : new NominalVatTransfer();
                // Applies the same include and exclude rules as a direct call to Into.
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Lists every property the copy request can move; a new copyable property needs both a
        /// member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
AccountCode,
Advanced,
Comment,
CostCentreCode,
CreationDate,
GoodsValue,
PostingDate,
RecordStatus,
Reference,
TaxPointDate,
Type,
VatCode,
VatCountry,
VatRate,
VatType,
VatValue,
        }
    }
}
