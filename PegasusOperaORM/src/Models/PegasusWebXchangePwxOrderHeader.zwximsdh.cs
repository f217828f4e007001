/*
 * Maps the zwximsdh table to an entity through Entity Framework attributes, sets its construction
 * defaults and offers a fluent copy request. CopyRecord wraps the entity as the source. WithFields
 * and ExceptFields choose which Fields members are copied, Into writes them onto a target, and
 * AsPegasusWebXchangePwxOrderHeader creates that target before calling Into. The computed
 * RecordStatusType and ImportStatusEnum properties turn the stored numeric RecordStatus and
 * ImportStatus into enums in both directions, and ImportStatusDisplayText gives text for the same
 * import codes. Each underscore-named twin property is unmapped and fails compilation when used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
		public partial class PegasusWebXchangePwxOrderHeader : CoreModelClass
	{

		#region Table/View Methods

		/// <summary>
		/// Returns the same literal as GetDatabaseTableName and the Table attribute, so all three
		/// must change together if the table name changes.
		/// </summary>
		public override string GetTableName()
		{
			return "zwximsdh";
		}

		/// <summary>
		/// Static counterpart of GetTableName for callers that have no instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "zwximsdh";
		}

		#endregion											
	
		#region Constructors						
		/// <summary>
		/// Leaves ParentContext null, the stored strings null and RecordCreationDate at
		/// DateTime.MinValue, because no defaults are applied here.
		/// </summary>
		public PegasusWebXchangePwxOrderHeader()
		{
		}

		/// <summary>
		/// ParentContext is assigned before the optional steps, so the context is kept even when
		/// both flags are false. Defaults are applied before the id, and each flag works
		/// independently of the other.
		/// </summary>
		public PegasusWebXchangePwxOrderHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;

			if (setDefaultValues)
				SetDefaultValues();

			if (setRecordNewId)
				SetNewRecordId();
		}

		/// <summary>
		/// Gives every stored string property an empty string instead of null. DocDate and
		/// CreationDate stay null, the decimals stay 0 and the flags stay false. The 0 in
		/// ImportStatus means ImportStatusEnum reads MobileOrderImported.
		/// </summary>
		public void SetDefaultValues()
		{
		DocumentNumber = "";
		AccountCode = "";
		CustomerName = "";
		PwxSalesGroupCode = "";
		PwxSalesGroupDescription = "";
		CustomerReference = "";
		RaisedBy = "";
		Comment = "";
		// Both record dates are non-nullable and marked OperaRequired, so they are filled here.
		RecordCreationDate = Now();
		RecordLastModifiedDate = Now();
		// The RecordStatusType getter reads 1 as Active.
		RecordStatus = 1;
		}

		/// <summary>
		/// Replaces any RecordId already present with the value from NewId(), including on a record
		/// that was loaded.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}


		#region Copy Record Methods

		/// <summary>
		/// Nothing is copied yet. Into reads the source values when it runs, so changes made to
		/// this entity before Into is called are included in the copy.
		/// </summary>
		public PegasusWebXchangePwxOrderHeaderCopyRecordRequest CopyRecord()
		{
			return new PegasusWebXchangePwxOrderHeaderCopyRecordRequest(this);
		}

		/// <summary>
		/// Holds the source entity and two filter lists that decide which Fields members Into
		/// copies.
		/// </summary>
		public class PegasusWebXchangePwxOrderHeaderCopyRecordRequest
		{
			private PegasusWebXchangePwxOrderHeader ParentEntity { get; set; }
			private PegasusWebXchangePwxOrderHeader TemplateSalesAccount { get; set; }

			#region Fields

			/// <summary>
			/// An empty list means every field that is not excluded is copied.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			/// <summary>
			/// Into checks this list first, so a field that is in both lists is not copied.
			/// </summary>
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
			#endregion

			public PegasusWebXchangePwxOrderHeaderCopyRecordRequest(PegasusWebXchangePwxOrderHeader entity)
			{
				ParentEntity = entity;
			}

			#region WithFields Methods

			/// <summary>
			/// The required first argument guarantees at least one field. Each call replaces the
			/// earlier include list instead of adding to it, so
			/// WithFields(AccountCode).WithFields(Comment) copies only Comment. Duplicates do no
			/// harm because Into only tests membership.
			/// </summary>
			public PegasusWebXchangePwxOrderHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);

				return this;
			}

			#endregion

			#region ExceptFields Methods

			/// <summary>
			/// Works like WithFields: each call replaces the earlier exclude list, so only the last
			/// call's fields are excluded.
			/// </summary>
			public PegasusWebXchangePwxOrderHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);

				return this;
			}

			#endregion
			/// <summary>
			/// Copies each Fields member onto template when it is not excluded and the include list
			/// is either empty or names it. For example, WithFields(AccountCode,
			/// Comment).ExceptFields(Comment) copies only AccountCode. RecordId,
			/// RecordCreationDate, RecordLastModifiedDate and the navigation properties are not in
			/// Fields and are never copied, and properties of template that are not selected keep
			/// their values.
			/// </summary>
			public void Into(PegasusWebXchangePwxOrderHeader template)
			{
				if (!ExcludedFields.Contains(Fields.AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode)))
					template.AccountCode = ParentEntity.AccountCode;

				if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
					template.Comment = ParentEntity.Comment;

				if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
					template.CreationDate = ParentEntity.CreationDate;

				if (!ExcludedFields.Contains(Fields.CustomerName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerName)))
					template.CustomerName = ParentEntity.CustomerName;

				if (!ExcludedFields.Contains(Fields.CustomerReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerReference)))
					template.CustomerReference = ParentEntity.CustomerReference;

				if (!ExcludedFields.Contains(Fields.DocDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocDate)))
					template.DocDate = ParentEntity.DocDate;

				if (!ExcludedFields.Contains(Fields.DocImportBatchId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocImportBatchId)))
					template.DocImportBatchId = ParentEntity.DocImportBatchId;

				if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
					template.DocumentNumber = ParentEntity.DocumentNumber;

				if (!ExcludedFields.Contains(Fields.ImportStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ImportStatus)))
					template.ImportStatus = ParentEntity.ImportStatus;

				if (!ExcludedFields.Contains(Fields.LineDiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineDiscountOvr)))
					template.LineDiscountOvr = ParentEntity.LineDiscountOvr;

				if (!ExcludedFields.Contains(Fields.LinePriceOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LinePriceOvr)))
					template.LinePriceOvr = ParentEntity.LinePriceOvr;

				if (!ExcludedFields.Contains(Fields.OverallDiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountOvr)))
					template.OverallDiscountOvr = ParentEntity.OverallDiscountOvr;

				if (!ExcludedFields.Contains(Fields.PwxSalesGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSalesGroupCode)))
					template.PwxSalesGroupCode = ParentEntity.PwxSalesGroupCode;

				if (!ExcludedFields.Contains(Fields.PwxSalesGroupDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSalesGroupDescription)))
					template.PwxSalesGroupDescription = ParentEntity.PwxSalesGroupDescription;

				if (!ExcludedFields.Contains(Fields.RaisedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedBy)))
					template.RaisedBy = ParentEntity.RaisedBy;

				// The raw code is copied, so a source whose RecordStatus is 2 (Deleted) produces a
				// target that is also 2 unless RecordStatus is excluded.
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(Fields.Sett1DaysOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1DaysOvr)))
					template.Sett1DaysOvr = ParentEntity.Sett1DaysOvr;

				if (!ExcludedFields.Contains(Fields.Sett1DiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1DiscountOvr)))
					template.Sett1DiscountOvr = ParentEntity.Sett1DiscountOvr;

				if (!ExcludedFields.Contains(Fields.Sett2DaysOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2DaysOvr)))
					template.Sett2DaysOvr = ParentEntity.Sett2DaysOvr;

				if (!ExcludedFields.Contains(Fields.Sett2DiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2DiscountOvr)))
					template.Sett2DiscountOvr = ParentEntity.Sett2DiscountOvr;

				if (!ExcludedFields.Contains(Fields.TotalExcVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalExcVat)))
					template.TotalExcVat = ParentEntity.TotalExcVat;

			}
			/// <summary>
			/// With a context, the target comes from the context's
			/// GetNewPegasusWebXchangePwxOrderHeader. Without one, it comes from the parameterless
			/// constructor, which sets no defaults, no RecordId and no context. Into then applies
			/// the same filters, so in that second case any string that is not copied stays null.
			/// </summary>
			public PegasusWebXchangePwxOrderHeader AsPegasusWebXchangePwxOrderHeader()
			{
				PegasusWebXchangePwxOrderHeader entity;
				if (ParentEntity.ParentContext != null)
					entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangePwxOrderHeader(false, true);
				else
					entity = new PegasusWebXchangePwxOrderHeader();
				Into(entity);
				return entity;
			}
		}
		#endregion

		#endregion

		#region Table Properties
		#region Properties

			/// <summary>
			/// Non-nullable, and no defaults step sets it, so a new header holds 0 until it is
			/// assigned.
			/// </summary>
			[Column("zsh_btchid")]
			[Display(Name = "Doc import batch ID")]
			public virtual int DocImportBatchId { get; set; }

			/// <summary>
			/// Each underscore twin is NotMapped and Obsolete with error set to true, so any use
			/// fails to compile and the message names the property to use in its place. This
			/// pattern repeats for every column below.
			/// </summary>
			[NotMapped]
			[Obsolete("Use property 'DocImportBatchId' instead.", true)]
			public virtual int _zsh_btchid { get; set; }

			[Column("zsh_doc")]
			[Display(Name = "Document number")]
			public virtual string DocumentNumber { get; set; }

			[NotMapped]
			[Obsolete("Use property 'DocumentNumber' instead.", true)]
			public virtual string _zsh_doc { get; set; }

			[Column("zsh_account")]
			[Display(Name = "Account")]
			public virtual string AccountCode { get; set; }

			[NotMapped]
			[Obsolete("Use property 'AccountCode' instead.", true)]
			public virtual string _zsh_account { get; set; }

			[Column("zsh_name")]
			[Display(Name = "Customer name")]
			public virtual string CustomerName { get; set; }

			[NotMapped]
			[Obsolete("Use property 'CustomerName' instead.", true)]
			public virtual string _zsh_name { get; set; }

			[Column("zsh_sgrp")]
			[Display(Name = "PWX sales group")]
			public virtual string PwxSalesGroupCode { get; set; }

			[NotMapped]
			[Obsolete("Use property 'PwxSalesGroupCode' instead.", true)]
			public virtual string _zsh_sgrp { get; set; }

			[Column("zsh_sgrpds")]
			[Display(Name = "PWX sales group desc.")]
			public virtual string PwxSalesGroupDescription { get; set; }

			[NotMapped]
			[Obsolete("Use property 'PwxSalesGroupDescription' instead.", true)]
			public virtual string _zsh_sgrpds { get; set; }

			[Column("zsh_date")]
			[Display(Name = "Doc date")]
			public virtual DateTime? DocDate { get; set; }

			[NotMapped]
			[Obsolete("Use property 'DocDate' instead.", true)]
			public virtual DateTime? _zsh_date { get; set; }

			[Column("zsh_cusref")]
			[Display(Name = "Customer reference")]
			public virtual string CustomerReference { get; set; }

			[NotMapped]
			[Obsolete("Use property 'CustomerReference' instead.", true)]
			public virtual string _zsh_cusref { get; set; }

			[Column("zsh_raised")]
			[Display(Name = "Raised by")]
			public virtual string RaisedBy { get; set; }

			[NotMapped]
			[Obsolete("Use property 'RaisedBy' instead.", true)]
			public virtual string _zsh_raised { get; set; }

			/// <summary>
			/// DataAnnotations validation accepts values from -99999999999 to 999999999999
			/// inclusive and rejects others with the shared message.
			/// </summary>
			[Column("zsh_exvat")]
			[Display(Name = "Total exc. VAT")]
			[Range(typeof(decimal), "-99999999999","999999999999", ErrorMessage="Value is outside the range allowed for this field")]
			public virtual decimal TotalExcVat { get; set; }

			[NotMapped]
			[Obsolete("Use property 'TotalExcVat' instead.", true)]
			public virtual decimal _zsh_exvat { get; set; }

			[Column("zsh_odovr")]
			[Display(Name = "Overall disc. ovr.")]
			public virtual bool OverallDiscountOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'OverallDiscountOvr' instead.", true)]
			public virtual bool _zsh_odovr { get; set; }

			[Column("zsh_s1ovr")]
			[Display(Name = "Sett1. disc. ovr.")]
			public virtual bool Sett1DiscountOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'Sett1DiscountOvr' instead.", true)]
			public virtual bool _zsh_s1ovr { get; set; }

			[Column("zsh_sd1ovr")]
			[Display(Name = "Sett1. Days ovr.")]
			public virtual bool Sett1DaysOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'Sett1DaysOvr' instead.", true)]
			public virtual bool _zsh_sd1ovr { get; set; }

			[Column("zsh_s2ovr")]
			[Display(Name = "Sett2. disc. ovr.")]
			public virtual bool Sett2DiscountOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'Sett2DiscountOvr' instead.", true)]
			public virtual bool _zsh_s2ovr { get; set; }

			[Column("zsh_sd2ovr")]
			[Display(Name = "Sett2. Days ovr.")]
			public virtual bool Sett2DaysOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'Sett2DaysOvr' instead.", true)]
			public virtual bool _zsh_sd2ovr { get; set; }

			[Column("zsh_lpovr")]
			[Display(Name = "Line price ovr.")]
			public virtual bool LinePriceOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'LinePriceOvr' instead.", true)]
			public virtual bool _zsh_lpovr { get; set; }

			[Column("zsh_ldovr")]
			[Display(Name = "Line disc. ovr.")]
			public virtual bool LineDiscountOvr { get; set; }

			[NotMapped]
			[Obsolete("Use property 'LineDiscountOvr' instead.", true)]
			public virtual bool _zsh_ldovr { get; set; }

			/// <summary>
			/// Validation allows 0 to 9, but only 0 and 1 carry meanings below. For example, 5
			/// passes validation yet ImportStatusEnum reads it as Unknown and
			/// ImportStatusDisplayText returns an empty string.
			/// </summary>
			[Column("zsh_status")]
			[Display(Name = "Import Status")]
			[Range(typeof(decimal), "0","9", ErrorMessage="Value is outside the range allowed for this field")]
			public virtual decimal ImportStatus { get; set; }

			[NotMapped]
			[Obsolete("Use property 'ImportStatus' instead.", true)]
			public virtual decimal _zsh_status { get; set; }

			[Column("zsh_cmt")]
			[Display(Name = "Comment")]
			public virtual string Comment { get; set; }

			[NotMapped]
			[Obsolete("Use property 'Comment' instead.", true)]
			public virtual string _zsh_cmt { get; set; }

			/// <summary>
			/// A nullable column in Fields, so copy requests carry it. It is separate from
			/// RecordCreationDate, which is never copied.
			/// </summary>
			[Column("sq_crdate")]
			[Display(Name = "Creation date")]
			public virtual DateTime? CreationDate { get; set; }

			[NotMapped]
			[Obsolete("Use property 'CreationDate' instead.", true)]
			public virtual DateTime? _sq_crdate { get; set; }

			/// <summary>
			/// Required as a date. SetDefaultValues fills it, but the parameterless constructor
			/// leaves it at DateTime.MinValue.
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
			/// Stores the short code that RecordStatusType reads: 1 is active, 2 deleted and 3
			/// transaction.
			/// </summary>
			[Column("state")]
			[Display(Name = "State")]
			[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
			public virtual short RecordStatus { get; set; }

			[NotMapped]
			[Obsolete("Use property 'RecordStatus' instead.", true)]
			public virtual short _state { get; set; }

			/// <summary>
			/// Unmapped and worked out from RecordStatus on every read, so it never goes out of
			/// step with the stored value. Any code other than 1, 2 or 3, such as 0, reads as
			/// UnknownType.
			/// </summary>
			[NotMapped]
			[Computed]
			public RecordStatusTypes RecordStatusType
			{
				get
				{
					short activeStatus = 1;
					short deletedStatus = 2;
					short transactionStatus = 3;

					if (RecordStatus == activeStatus)
						return RecordStatusTypes.Active;
					else if (RecordStatus == deletedStatus)
						return RecordStatusTypes.Deleted;
					else if (RecordStatus == transactionStatus)
						return RecordStatusTypes.Transaction;
					else
						return RecordStatusTypes.UnknownType;
				}
				// Only Active and Deleted are written. Setting Transaction or UnknownType leaves
				// RecordStatus unchanged, so Transaction can only come from setting RecordStatus
				// to 3 directly.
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

			#region Navigation Properties

			/// <summary>
			/// Navigation properties are not in Fields, so a copy request never sets them on the
			/// target.
			/// </summary>
			[Display(Name = "Collection of PWX Order Details")]
			public virtual ICollection<PegasusWebXchangePwxOrderDetail> PegasusWebXchangePwxOrderDetails { get; set; }

			[Display(Name = "PWX Batch Header")]
			public virtual SystemPwxBatchHeader SystemPwxBatchHeader { get; set; }

			#endregion

			#region Additional Code				   
            /// <summary>
            /// Maps 0 and 1 in both directions. Any other ImportStatus reads as Unknown, and
            /// setting Unknown leaves ImportStatus unchanged.
            /// </summary>
            [NotMapped]
            [Computed]
            [Display(Name = "Import Status")]
            public PwxOrderHeaderImportStatusEnums ImportStatusEnum
            {
                get
                {

                    if (ImportStatus == 0m)
                        return PwxOrderHeaderImportStatusEnums.MobileOrderImported;
                    else if (ImportStatus == 1m)
                        return PwxOrderHeaderImportStatusEnums.MobileOrderRejectedIeNotImported;
                    else
                        return PwxOrderHeaderImportStatusEnums.Unknown;
                }
                set
                {
                    switch (value)
                    {
                        case PwxOrderHeaderImportStatusEnums.MobileOrderRejectedIeNotImported:
                            ImportStatus = 1m;
                            break;
                        case PwxOrderHeaderImportStatusEnums.MobileOrderImported:
                            ImportStatus = 0m;
                            break;
                    }
                }
            }

            /// <summary>
            /// Uses the same two codes as ImportStatusEnum, so both getters must change together.
            /// Any other code returns an empty string, not null.
            /// </summary>
            [Computed]
            [Display(Name = "Import Status")]
            public virtual string ImportStatusDisplayText
            {
                get
                {
                    if (ImportStatus == 0m)
                        return "Mobile Order imported";
                    else if (ImportStatus == 1m)
                        return "Mobile Order rejected (ie not imported)";
                    else
                        return "";
                }
            }

		#endregion

		#endregion
	}
		
}
