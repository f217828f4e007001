/*
 * Adds hand-written members to PurchaseOption beside its mapped columns. Coded columns are read
 * through enum-typed properties that turn raw values into enum members and back, and through
 * display-text properties that turn the same raw values into labels. The coded columns are
 * single-letter flags stored as text, small decimal codes and the short state value. None of these
 * computed members has storage of its own, so every read and write goes through the mapped
 * property and the column stays the only source of the value. A block of obsolete properties named
 * after the raw column names makes any remaining use of those old names a compile error that names
 * the property to use instead.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public partial class PurchaseOption : CoreModelClass
	{
		#region Class Methods

		#region Required Properties
		/// <summary>
		/// Exposes the short RecordStatus column as a RecordStatusTypes value. It is NotMapped and
		/// has no backing field, so each read recomputes from RecordStatus and each write goes
		/// straight back into it. The Computed attribute lets query translation expand the getter's
		/// comparisons rather than needing the property in memory.
		/// </summary>
		[NotMapped]
		[DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
		{
			// Reads by comparing RecordStatus against the three local constants in turn and
			// returns at the first match. The values are distinct, so the order of the tests does
			// not change the result. Example: a row saved with state 2 reads as Deleted.
			get
			{
				//record status types
				short _active = 1;
				short _deleted = 2;
				short _transaction = 3;

				if(this.RecordStatus == _active)
				return RecordStatusTypes.Active;
				if(this.RecordStatus == _deleted)
				return RecordStatusTypes.Deleted;
				if(this.RecordStatus == _transaction)
				return RecordStatusTypes.Transaction;

				// Any other state falls through to UnknownType rather than throwing. This includes
				// 0, which is what a record built with the parameterless constructor holds before
				// defaults are applied.
				return RecordStatusTypes.UnknownType;
			}
			// Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
			// UnknownType matches no case, so RecordStatus keeps its previous value. Reading the
			// property afterwards then returns whatever that earlier value maps to, not the member
			// just assigned.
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
		#endregion Required Properties
		#region Computed Properties
		/// <summary>
		/// Translates the one-character Advanced column into PurchaseOptionAdvancedEnums. Each
		/// comparison calls Trim on Advanced, so Advanced must not be null when this is read.
		/// SetDefaultValues sets it to an empty string, while the parameterless constructor leaves
		/// it null. Trimming makes padded values such as "Y " compare equal to "Y".
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "Advanced")]
		public PurchaseOptionAdvancedEnums AdvancedEnum
		{
			get
			{
				// A blank or whitespace-only value maps to the lowercase member no, which is a
				// different member from No. Code that tests only for No will not match a blank
				// column, even though the label shows "No" for both.
				if(Advanced.Trim() == "")
				return PurchaseOptionAdvancedEnums.no;

				if(Advanced.Trim() == "N")
				return PurchaseOptionAdvancedEnums.No;

				if(Advanced.Trim() == "Y")
				return PurchaseOptionAdvancedEnums.Yes;

				// Anything else becomes Unknown, for example "X", or a lower-case "y", because
				// string == compares ordinally and is case-sensitive.
				return PurchaseOptionAdvancedEnums.Unknown;
			}
			// Writes the column back from the enum: No gives "N", Yes gives "Y" and no gives an
			// empty string. Unknown has no case, so assigning it leaves Advanced untouched. A
			// read-then-write round trip drops padding: a stored "Y  " reads as Yes and is written
			// back as "Y".
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionAdvancedEnums.No:
					Advanced = "N";
					break;
					case PurchaseOptionAdvancedEnums.Yes:
					Advanced = "Y";
					break;
					case PurchaseOptionAdvancedEnums.no:
					Advanced = "";
					break;
				}
			}
		}
		/// <summary>
		/// Produces the label for Advanced. A blank column and "N" both give "No", so the label
		/// cannot tell the no and No members apart. An unrecognised value gives an empty string
		/// rather than a placeholder. Like AdvancedEnum, it trims Advanced and so needs it
		/// non-null.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "Advanced")]
		public virtual string AdvancedDisplayText
		{
			get
			{
				if(Advanced.Trim() == "")
				return "No";

				if(Advanced.Trim() == "N")
				return "No";

				if(Advanced.Trim() == "Y")
				return "Yes";

				return "";
			}
		}
		/// <summary>
		/// Uses the same scheme as AdvancedEnum on the Approval column: blank gives no, "N" gives
		/// No, "Y" gives Yes, and anything else gives Unknown. Approval must be non-null because it
		/// is trimmed before each test.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "Approval")]
		public PurchaseOptionApprovalEnums ApprovalEnum
		{
			get
			{
				if(Approval.Trim() == "")
				return PurchaseOptionApprovalEnums.no;

				if(Approval.Trim() == "N")
				return PurchaseOptionApprovalEnums.No;

				if(Approval.Trim() == "Y")
				return PurchaseOptionApprovalEnums.Yes;

				return PurchaseOptionApprovalEnums.Unknown;
			}
			// Mirrors the getter's codes when writing. Assigning Unknown is ignored and leaves
			// Approval as it was.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionApprovalEnums.No:
					Approval = "N";
					break;
					case PurchaseOptionApprovalEnums.Yes:
					Approval = "Y";
					break;
					case PurchaseOptionApprovalEnums.no:
					Approval = "";
					break;
				}
			}
		}
		/// <summary>
		/// Label for Approval on the same rules as AdvancedDisplayText: blank and "N" both show
		/// "No", "Y" shows "Yes", and anything else shows an empty string.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "Approval")]
		public virtual string ApprovalDisplayText
		{
			get
			{
				if(Approval.Trim() == "")
				return "No";

				if(Approval.Trim() == "N")
				return "No";

				if(Approval.Trim() == "Y")
				return "Yes";

				return "";
			}
		}
		/// <summary>
		/// Applies the blank/N/Y scheme to the ZeroBalance column. Example: a column holding " "
		/// trims to an empty string and reads as the lowercase no member. Assigning no back stores
		/// an empty string, not the original space.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "Zero Balance")]
		public PurchaseOptionZeroBalanceEnums ZeroBalanceEnum
		{
			get
			{
				if(ZeroBalance.Trim() == "")
				return PurchaseOptionZeroBalanceEnums.no;

				if(ZeroBalance.Trim() == "N")
				return PurchaseOptionZeroBalanceEnums.No;

				if(ZeroBalance.Trim() == "Y")
				return PurchaseOptionZeroBalanceEnums.Yes;

				return PurchaseOptionZeroBalanceEnums.Unknown;
			}
			// Unknown has no case here, so ZeroBalance keeps its current text when Unknown is
			// assigned.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionZeroBalanceEnums.No:
					ZeroBalance = "N";
					break;
					case PurchaseOptionZeroBalanceEnums.Yes:
					ZeroBalance = "Y";
					break;
					case PurchaseOptionZeroBalanceEnums.no:
					ZeroBalance = "";
					break;
				}
			}
		}
		/// <summary>
		/// Label for ZeroBalance: blank and "N" both give "No". ZeroBalance must be non-null
		/// because it is trimmed before each comparison.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "Zero Balance")]
		public virtual string ZeroBalanceDisplayText
		{
			get
			{
				if(ZeroBalance.Trim() == "")
				return "No";

				if(ZeroBalance.Trim() == "N")
				return "No";

				if(ZeroBalance.Trim() == "Y")
				return "Yes";

				return "";
			}
		}
		/// <summary>
		/// Applies the blank/N/Y scheme to PurchaseInvoiceRegisterAuthorisation. Trim is called
		/// again in each test, so a null column throws NullReferenceException at the first
		/// comparison rather than reading as no or Unknown.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "PIR Authorisation")]
		public PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums PurchaseInvoiceRegisterAuthorisationEnum
		{
			get
			{
				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "")
				return PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.no;

				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "N")
				return PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.No;

				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "Y")
				return PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.Yes;

				return PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.Unknown;
			}
			// Writes "N", "Y" or an empty string for the three known members. Unknown writes
			// nothing.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.No:
					PurchaseInvoiceRegisterAuthorisation = "N";
					break;
					case PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.Yes:
					PurchaseInvoiceRegisterAuthorisation = "Y";
					break;
					case PurchaseOptionPurchaseInvoiceRegisterAuthorisationEnums.no:
					PurchaseInvoiceRegisterAuthorisation = "";
					break;
				}
			}
		}
		/// <summary>
		/// Label for the authorisation flag on the same rules as the other yes/no labels. An
		/// unrecognised value gives an empty string.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "PIR Authorisation")]
		public virtual string PurchaseInvoiceRegisterAuthorisationDisplayText
		{
			get
			{
				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "")
				return "No";

				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "N")
				return "No";

				if(PurchaseInvoiceRegisterAuthorisation.Trim() == "Y")
				return "Yes";

				return "";
			}
		}
		/// <summary>
		/// Maps the decimal SepaIdType column, where 0 gives OrganisationId and 1 gives PrivateId.
		/// The column's Range attribute allows 0 to 9, so 2 to 9 pass validation yet read here as
		/// Unknown. SetDefaultValues does not set SepaIdType, so a new record keeps the default 0
		/// and reads as OrganisationId.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "SEPA ID Type")]
		public PurchaseOptionSepaIdTypeEnums SepaIdTypeEnum
		{
			get
			{
				// Decimal equality ignores scale, so a stored 0.00 or 1.0 matches these tests. A
				// fractional value such as 0.5 matches neither test and gives Unknown.
				if(SepaIdType == ((decimal)0))
				return PurchaseOptionSepaIdTypeEnums.OrganisationId;

				if(SepaIdType == ((decimal)1))
				return PurchaseOptionSepaIdTypeEnums.PrivateId;

				return PurchaseOptionSepaIdTypeEnums.Unknown;
			}
			// Only the two known members write a value, 0 or 1. Assigning Unknown leaves
			// SepaIdType unchanged.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionSepaIdTypeEnums.OrganisationId:
					SepaIdType = ((decimal)0);
					break;
					case PurchaseOptionSepaIdTypeEnums.PrivateId:
					SepaIdType = ((decimal)1);
					break;
				}
			}
		}
		/// <summary>
		/// Label for SepaIdType, using the same 0/1 tests as the enum; any other number gives an
		/// empty string. Unlike the text-backed labels it has no null precondition, because decimal
		/// cannot be null.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "SEPA ID Type")]
		public virtual string SepaIdTypeDisplayText
		{
			get
			{
				if(SepaIdType == ((decimal)0))
				return "Organisation ID";

				if(SepaIdType == ((decimal)1))
				return "Private ID";

				return "";
			}
		}
		/// <summary>
		/// Uses the same 0/1 mapping as SepaIdTypeEnum, applied to AdditionalSepaIdType. That
		/// column is validated to the same 0 to 9 range, so 2 to 9 again read as Unknown.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "Add. SEPA ID Type")]
		public PurchaseOptionAdditionalSepaIdTypeEnums AdditionalSepaIdTypeEnum
		{
			get
			{
				if(AdditionalSepaIdType == ((decimal)0))
				return PurchaseOptionAdditionalSepaIdTypeEnums.OrganisationId;

				if(AdditionalSepaIdType == ((decimal)1))
				return PurchaseOptionAdditionalSepaIdTypeEnums.PrivateId;

				return PurchaseOptionAdditionalSepaIdTypeEnums.Unknown;
			}
			// Writes 0 for OrganisationId and 1 for PrivateId. Unknown is ignored.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionAdditionalSepaIdTypeEnums.OrganisationId:
					AdditionalSepaIdType = ((decimal)0);
					break;
					case PurchaseOptionAdditionalSepaIdTypeEnums.PrivateId:
					AdditionalSepaIdType = ((decimal)1);
					break;
				}
			}
		}
		/// <summary>
		/// Label for AdditionalSepaIdType. It uses the same wording as SepaIdTypeDisplayText, so on
		/// screen the two fields differ only by their Display names.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "Add. SEPA ID Type")]
		public virtual string AdditionalSepaIdTypeDisplayText
		{
			get
			{
				if(AdditionalSepaIdType == ((decimal)0))
				return "Organisation ID";

				if(AdditionalSepaIdType == ((decimal)1))
				return "Private ID";

				return "";
			}
		}
		/// <summary>
		/// Maps the decimal VatToleranceCheck column onto three modes: 0 NoAdjustment, 1
		/// SettDiscVATAdjustment and 2 GeneralVATAdjustment. The column's Range is 0 to 9, so 3 to
		/// 9 pass validation but read as Unknown. SetDefaultValues leaves the column at 0, so a new
		/// record reads as NoAdjustment.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
		[Display(Name = "VAT Tolerance Check")]
		public PurchaseOptionVatToleranceCheckEnums VatToleranceCheckEnum
		{
			get
			{
				// The tests run in ascending code order and each returns at once. Example: a
				// stored 2.0 fails the 0 and 1 tests and returns GeneralVATAdjustment.
				if(VatToleranceCheck == ((decimal)0))
				return PurchaseOptionVatToleranceCheckEnums.NoAdjustment;

				if(VatToleranceCheck == ((decimal)1))
				return PurchaseOptionVatToleranceCheckEnums.SettDiscVATAdjustment;

				if(VatToleranceCheck == ((decimal)2))
				return PurchaseOptionVatToleranceCheckEnums.GeneralVATAdjustment;

				return PurchaseOptionVatToleranceCheckEnums.Unknown;
			}
			// Writes 0, 1 or 2 for the three known modes. Unknown falls through every case and
			// leaves VatToleranceCheck unchanged.
			set
			{
				var thisEnum = value;
				switch(thisEnum)
				{
					case PurchaseOptionVatToleranceCheckEnums.NoAdjustment:
					VatToleranceCheck = ((decimal)0);
					break;
					case PurchaseOptionVatToleranceCheckEnums.SettDiscVATAdjustment:
					VatToleranceCheck = ((decimal)1);
					break;
					case PurchaseOptionVatToleranceCheckEnums.GeneralVATAdjustment:
					VatToleranceCheck = ((decimal)2);
					break;
				}
			}
		}
		/// <summary>
		/// Label for VatToleranceCheck, tested in the same order as the enum getter; an unmatched
		/// value gives an empty string. The label texts are returned exactly as written here, so
		/// any caller that compares against them must use these exact strings.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "VAT Tolerance Check")]
		public virtual string VatToleranceCheckDisplayText
		{
			get
			{
				if(VatToleranceCheck == ((decimal)0))
				return "No Adjustment";

				if(VatToleranceCheck == ((decimal)1))
				return "Settlement DiscountountVAT Adjustment";

				if(VatToleranceCheck == ((decimal)2))
				return "General VAT Adjustment";

				return "";
			}
		}
		#endregion Computed Properties

		#region Deprecated Properties
		/// <summary>
		/// From here on the properties carry the raw column names and are marked Obsolete with
		/// error set to true, so any source that still uses one fails to compile with a message
		/// naming the property to use. They are NotMapped auto-properties with their own storage
		/// and are not linked to the mapped properties. Even when reached by reflection, they
		/// neither read nor change the column values.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'DiscountNomianlAccountCode' instead.", true)]
		public virtual string _pp_discnom { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BankNominalAccountCode' instead.", true)]
		public virtual string _pp_banknom { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Period' instead.", true)]
		public virtual string _pp_period { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Advanced' instead.", true)]
		public virtual string _pp_advance { get; set; }
		/// <summary>
		/// Numeric aliases keep the decimal type of the property that replaces them, so moving a
		/// caller to Retain here needs no conversion.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'Retain' instead.", true)]
		public virtual decimal _pp_retain { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Approval' instead.", true)]
		public virtual string _pp_approve { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ZeroBalance' instead.", true)]
		public virtual string _pp_zero { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SuggestedDays' instead.", true)]
		public virtual decimal _pp_sugdays { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ChequeNumber' instead.", true)]
		public virtual decimal _pp_cheqno { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription1' instead.", true)]
		public virtual string _pp_adj01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription2' instead.", true)]
		public virtual string _pp_adj02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription3' instead.", true)]
		public virtual string _pp_adj03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription4' instead.", true)]
		public virtual string _pp_adj04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription5' instead.", true)]
		public virtual string _pp_adj05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription6' instead.", true)]
		public virtual string _pp_adj06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription7' instead.", true)]
		public virtual string _pp_adj07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription8' instead.", true)]
		public virtual string _pp_adj08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription9' instead.", true)]
		public virtual string _pp_adj09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription10' instead.", true)]
		public virtual string _pp_adj10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription11' instead.", true)]
		public virtual string _pp_adj11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescription12' instead.", true)]
		public virtual string _pp_adj12 { get; set; }
		/// <summary>
		/// The replacement named in this message is spelled AdjustNominalAccounCodet1, which
		/// matches the mapped property and its Fields member exactly. Renaming it means changing
		/// all three together.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccounCodet1' instead.", true)]
		public virtual string _pp_adj01nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode2' instead.", true)]
		public virtual string _pp_adj02nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode3' instead.", true)]
		public virtual string _pp_adj03nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode4' instead.", true)]
		public virtual string _pp_adj04nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode5' instead.", true)]
		public virtual string _pp_adj05nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode6' instead.", true)]
		public virtual string _pp_adj06nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode7' instead.", true)]
		public virtual string _pp_adj07nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode8' instead.", true)]
		public virtual string _pp_adj08nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode9' instead.", true)]
		public virtual string _pp_adj09nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode10' instead.", true)]
		public virtual string _pp_adj10nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode11' instead.", true)]
		public virtual string _pp_adj11nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustNominalAccountCode12' instead.", true)]
		public virtual string _pp_adj12nm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription1' instead.", true)]
		public virtual string _pp_pay01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription2' instead.", true)]
		public virtual string _pp_pay02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription3' instead.", true)]
		public virtual string _pp_pay03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription4' instead.", true)]
		public virtual string _pp_pay04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription5' instead.", true)]
		public virtual string _pp_pay05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription6' instead.", true)]
		public virtual string _pp_pay06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription7' instead.", true)]
		public virtual string _pp_pay07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription8' instead.", true)]
		public virtual string _pp_pay08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription9' instead.", true)]
		public virtual string _pp_pay09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription10' instead.", true)]
		public virtual string _pp_pay10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription11' instead.", true)]
		public virtual string _pp_pay11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentDescription12' instead.", true)]
		public virtual string _pp_pay12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle1' instead.", true)]
		public virtual string _pp_an1titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle2' instead.", true)]
		public virtual string _pp_an2titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle3' instead.", true)]
		public virtual string _pp_an3titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle4' instead.", true)]
		public virtual string _pp_an4titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence1' instead.", true)]
		public virtual string _pp_an1seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence2' instead.", true)]
		public virtual string _pp_an2seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence3' instead.", true)]
		public virtual string _pp_an3seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence4' instead.", true)]
		public virtual string _pp_an4seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ExchangeProfitAndLossName' instead.", true)]
		public virtual string _pp_xchange { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ExchangeProfitAndLossNominalCde' instead.", true)]
		public virtual string _pp_xchgnom { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RetainForZoom' instead.", true)]
		public virtual decimal _pp_retzoom { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BacsSoftware' instead.", true)]
		public virtual string _pp_bacs { get; set; }
		/// <summary>
		/// Bool aliases match the bool type of their replacements, which are mapped to the pp_
		/// columns these aliases take their names from.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'SettlementDiscountOverride' instead.", true)]
		public virtual bool _pp_settovr { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle5' instead.", true)]
		public virtual string _pp_an5titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisTitle6' instead.", true)]
		public virtual string _pp_an6titl { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence5' instead.", true)]
		public virtual string _pp_an5seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AnalysisSequence6' instead.", true)]
		public virtual string _pp_an6seq { get; set; }
		[NotMapped]
		[Obsolete("Use property 'OverrideBankAccount' instead.", true)]
		public virtual bool _pp_ovrbank { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseInvoiceRegisterInvoiceNumber' instead.", true)]
		public virtual string _pp_piref { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseInvoiceRegisterCreditNumber' instead.", true)]
		public virtual string _pp_picrd { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseInvoiceRegisterAuthorisation' instead.", true)]
		public virtual string _pp_piraut { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecialProcess' instead.", true)]
		public virtual string _pp_specrtn { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchaseInvoiceRegisterSpecialProcess' instead.", true)]
		public virtual string _pp_specpir { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode1' instead.", true)]
		public virtual string _pp_pcbty01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode2' instead.", true)]
		public virtual string _pp_pcbty02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode3' instead.", true)]
		public virtual string _pp_pcbty03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode4' instead.", true)]
		public virtual string _pp_pcbty04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode5' instead.", true)]
		public virtual string _pp_pcbty05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode6' instead.", true)]
		public virtual string _pp_pcbty06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode7' instead.", true)]
		public virtual string _pp_pcbty07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode8' instead.", true)]
		public virtual string _pp_pcbty08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode9' instead.", true)]
		public virtual string _pp_pcbty09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode10' instead.", true)]
		public virtual string _pp_pcbty10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode11' instead.", true)]
		public virtual string _pp_pcbty11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PaymentCashbookTypeCode12' instead.", true)]
		public virtual string _pp_pcbty12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment1' instead.", true)]
		public virtual bool _pp_pcash01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment2' instead.", true)]
		public virtual bool _pp_pcash02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment3' instead.", true)]
		public virtual bool _pp_pcash03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment4' instead.", true)]
		public virtual bool _pp_pcash04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment5' instead.", true)]
		public virtual bool _pp_pcash05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment6' instead.", true)]
		public virtual bool _pp_pcash06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment7' instead.", true)]
		public virtual bool _pp_pcash07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment8' instead.", true)]
		public virtual bool _pp_pcash08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment9' instead.", true)]
		public virtual bool _pp_pcash09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment10' instead.", true)]
		public virtual bool _pp_pcash10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment11' instead.", true)]
		public virtual bool _pp_pcash11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashPayment12' instead.", true)]
		public virtual bool _pp_pcash12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName1' instead.", true)]
		public virtual string _pp_rfd01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName2' instead.", true)]
		public virtual string _pp_rfd02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName3' instead.", true)]
		public virtual string _pp_rfd03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName4' instead.", true)]
		public virtual string _pp_rfd04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName5' instead.", true)]
		public virtual string _pp_rfd05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName6' instead.", true)]
		public virtual string _pp_rfd06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName7' instead.", true)]
		public virtual string _pp_rfd07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName8' instead.", true)]
		public virtual string _pp_rfd08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName9' instead.", true)]
		public virtual string _pp_rfd09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName10' instead.", true)]
		public virtual string _pp_rfd10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName11' instead.", true)]
		public virtual string _pp_rfd11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundName12' instead.", true)]
		public virtual string _pp_rfd12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode1' instead.", true)]
		public virtual string _pp_fcbty01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode2' instead.", true)]
		public virtual string _pp_fcbty02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode3' instead.", true)]
		public virtual string _pp_fcbty03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode4' instead.", true)]
		public virtual string _pp_fcbty04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode5' instead.", true)]
		public virtual string _pp_fcbty05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode6' instead.", true)]
		public virtual string _pp_fcbty06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode7' instead.", true)]
		public virtual string _pp_fcbty07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode8' instead.", true)]
		public virtual string _pp_fcbty08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode9' instead.", true)]
		public virtual string _pp_fcbty09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode10' instead.", true)]
		public virtual string _pp_fcbty10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode11' instead.", true)]
		public virtual string _pp_fcbty11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RefundCashbookTypeCode12' instead.", true)]
		public virtual string _pp_fcbty12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund1' instead.", true)]
		public virtual bool _pp_fcash01 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund2' instead.", true)]
		public virtual bool _pp_fcash02 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund3' instead.", true)]
		public virtual bool _pp_fcash03 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund4' instead.", true)]
		public virtual bool _pp_fcash04 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund5' instead.", true)]
		public virtual bool _pp_fcash05 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund6' instead.", true)]
		public virtual bool _pp_fcash06 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund7' instead.", true)]
		public virtual bool _pp_fcash07 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund8' instead.", true)]
		public virtual bool _pp_fcash08 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund9' instead.", true)]
		public virtual bool _pp_fcash09 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund10' instead.", true)]
		public virtual bool _pp_fcash10 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund11' instead.", true)]
		public virtual bool _pp_fcash11 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CashRefund12' instead.", true)]
		public virtual bool _pp_fcash12 { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PurchNominalLink' instead.", true)]
		public virtual string _pp_nlcoid { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyBankSortCd' instead.", true)]
		public virtual string _pp_bksort { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyBankAccountCd' instead.", true)]
		public virtual string _pp_bkacno { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CompanyBankName' instead.", true)]
		public virtual string _pp_bkname { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BacsVolIdIrish' instead.", true)]
		public virtual string _pp_bcvolid { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BacsAuthIdIrish' instead.", true)]
		public virtual string _pp_bcautid { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UseSuggestedPayday' instead.", true)]
		public virtual bool _pp_usesugg { get; set; }
		[NotMapped]
		[Obsolete("Use property 'KeepCreditorsHistory' instead.", true)]
		public virtual decimal _pp_chist { get; set; }
		[NotMapped]
		[Obsolete("Use property 'PeriodsForCreditorsDays' instead.", true)]
		public virtual decimal _pp_percday { get; set; }
		[NotMapped]
		[Obsolete("Use property 'MandatoryReasonCode' instead.", true)]
		public virtual bool _pp_mrc { get; set; }
		[NotMapped]
		[Obsolete("Use property 'LinesOnChequesRemittances' instead.", true)]
		public virtual decimal _pp_lchqrem { get; set; }
		[NotMapped]
		[Obsolete("Use property 'IncludeDormant' instead.", true)]
		public virtual bool _pp_incdormant { get; set; }
		[NotMapped]
		[Obsolete("Use property 'CheckPalloc' instead.", true)]
		public virtual bool _pp_palloc { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WarnIfPostingNonCurrent' instead.", true)]
		public virtual bool _pp_opawarn { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BacsPaymentReference' instead.", true)]
		public virtual string _pp_bacsref { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ForeignBanksOnSuggPaym' instead.", true)]
		public virtual bool _pp_frnsugg { get; set; }
		[NotMapped]
		[Obsolete("Use property 'UsePurchaseInvoiceRegisterTranDateForNominalLedger' instead.", true)]
		public virtual bool _pp_opaupdt { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Bic' instead.", true)]
		public virtual string _pp_bic { get; set; }
		[NotMapped]
		[Obsolete("Use property 'Iban' instead.", true)]
		public virtual string _pp_iban { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalBacsSys' instead.", true)]
		public virtual string _pp_bacsa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalBic' instead.", true)]
		public virtual string _pp_bica { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalIban' instead.", true)]
		public virtual string _pp_ibana { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSortCode' instead.", true)]
		public virtual string _pp_bksorta { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalBankAcc' instead.", true)]
		public virtual string _pp_bkacnoa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalBankName' instead.", true)]
		public virtual string _pp_bknamea { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaPaymentReference' instead.", true)]
		public virtual string _pp_bpyref { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaPaymentReference' instead.", true)]
		public virtual string _pp_bpyrefa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaInitId' instead.", true)]
		public virtual string _pp_bintid { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaInitId' instead.", true)]
		public virtual string _pp_bintida { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaIdType' instead.", true)]
		public virtual decimal _pp_bidt { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaIdType' instead.", true)]
		public virtual decimal _pp_bidta { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecifyBatchBook' instead.", true)]
		public virtual bool _pp_bbtch { get; set; }
		[NotMapped]
		[Obsolete("Use property 'BatchBookType' instead.", true)]
		public virtual bool _pp_bbtcht { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSpecBatchBook' instead.", true)]
		public virtual bool _pp_bbtcha { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaBatchType' instead.", true)]
		public virtual bool _pp_bbtchta { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecifyPayPriority' instead.", true)]
		public virtual bool _pp_bprty { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaPaymentPriorityType' instead.", true)]
		public virtual bool _pp_bprtyt { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSpecPayPriority' instead.", true)]
		public virtual bool _pp_bprtya { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaPriorityType' instead.", true)]
		public virtual bool _pp_bprtyta { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SpecifyCategoryPurp' instead.", true)]
		public virtual bool _pp_bcatp { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaCategoryPurpCode' instead.", true)]
		public virtual string _pp_bcatpc { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSpecCategoryPurp' instead.", true)]
		public virtual bool _pp_bcatpa { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaCategoryPurp' instead.", true)]
		public virtual string _pp_bcatpca { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaTestSetting' instead.", true)]
		public virtual string _pp_btest { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdditionalSepaTestSetting' instead.", true)]
		public virtual string _pp_btesta { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaTestFileIndicator' instead.", true)]
		public virtual bool _pp_btfile { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SepaTestFileIndicatorAdditionalBacs' instead.", true)]
		public virtual bool _pp_btfilea { get; set; }
		[NotMapped]
		[Obsolete("Use property 'AdjustmentDescriptionSdVat' instead.", true)]
		public virtual string _pp_adjsvds { get; set; }
		[NotMapped]
		[Obsolete("Use property 'ReduceTurnoverSd' instead.", true)]
		public virtual bool _pp_adjsvtr { get; set; }
		[NotMapped]
		[Obsolete("Use property 'NominalAccountCodeSdVat' instead.", true)]
		public virtual string _pp_adjsvnm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdVatAdjustmentReason' instead.", true)]
		public virtual string _pp_adjsvrs { get; set; }
		[NotMapped]
		[Obsolete("Use property 'SdAnCode' instead.", true)]
		public virtual string _pp_adjsanc { get; set; }
		[NotMapped]
		[Obsolete("Use property 'VatToleranceCheck' instead.", true)]
		public virtual decimal _pp_vattol { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WriteOffDescription' instead.", true)]
		public virtual string _pp_writoff { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WriteOffNominalLedgerAccountCode' instead.", true)]
		public virtual string _pp_woffnm { get; set; }
		[NotMapped]
		[Obsolete("Use property 'WarnRetrospective' instead.", true)]
		public virtual bool _pp_wretro { get; set; }
		/// <summary>
		/// The record-audit aliases are declared with new, which hides any inherited member of the
		/// same name when the object is used as PurchaseOption.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public new virtual DateTime _datecreated { get; set; }
		[NotMapped]
		[Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public new virtual DateTime _datemodified { get; set; }
		/// <summary>
		/// _state stands in for RecordStatus, whose short values 1, 2 and 3 are what
		/// RecordStatusType interprets.
		/// </summary>
		[NotMapped]
		[Obsolete("Use property 'RecordStatus' instead.", true)]
		public new virtual short _state { get; set; }
		#endregion Deprecated Properties

		#endregion Class Methods
	}
}
