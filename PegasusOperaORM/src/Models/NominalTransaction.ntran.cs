/*
 * Maps rows of the ntran table onto NominalTransaction objects, with the Column attributes naming
 * each stored column and the Range and OperaRequired attributes carrying validation limits. A new
 * record can be prepared through the constructor flags, which fill text fields and audit stamps
 * and assign a RecordId using helpers inherited from CoreModelClass. Computed properties turn the
 * stored letter and number codes (TransType, PeriodPostedToIndicator, Rectification, state) into
 * enums and display text, and write the code back when an enum is set. The nested
 * NominalTransactionCopyRecordRequest builder copies a chosen set of columns from one record into
 * another. It is used in the order CopyRecord(), then optionally WithFields or ExceptFields, then
 * Into or AsNominalTransaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;
using System.Diagnostics;
using System.Data.Entity.Core.Objects;
using System.Dynamic;
using System.Data.Common;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	/// <summary>
	/// The Table attribute binds the class to ntran, and the DebuggerDisplay string shows the
	/// account, cost centre, year and period in the debugger so rows can be told apart.
	/// </summary>
	[Table("ntran")]
	[DebuggerDisplay("NominalTransaction [NominalAccountCode={NominalAccountCode}, CostCentreCode={CostCentreCode}, Year={Year}, Period={Period}]")]
	public class NominalTransaction : CoreModelClass
	{
		/// <summary>
		/// Returns the same literal as the static GetDatabaseTableName and the Table attribute, so
		/// all three must change together if the table name ever changes.
		/// </summary>
		public override string GetTableName()
		{
			return "ntran";
		}
		/// <summary>
		/// Static twin of GetTableName for callers that need the table name without holding an
		/// instance.
		/// </summary>
		public static string GetDatabaseTableName()
		{
			return "ntran";
		}
		/// <summary>
		/// Leaves every property at its CLR default: null strings, zero numbers, false flags,
		/// DateTime.MinValue for the two audit dates and no ParentContext. AsNominalTransaction
		/// falls back to this constructor when the source record has no context.
		/// </summary>
		public NominalTransaction()
		{
			
		}
		/// <summary>
		/// ParentContext is stored before either optional step runs. With both flags false the
		/// result matches the parameterless constructor except for the context.
		/// </summary>
		public NominalTransaction(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
		{
			ParentContext = parentContext;
			if (setDefaultValues) SetDefaultValues();
			if (setRecordNewId) SetNewRecordId();
		}
		/// <summary>
		/// Sets every string column to an empty string rather than null, stamps both audit dates
		/// and marks the row active. Numeric, boolean and EntryDate fields keep their CLR defaults,
		/// so Period stays 0, which is outside its 1 to 24 range, and must be set by the caller.
		/// </summary>
		public void SetDefaultValues()
		{
			NominalAccountCode =  "";
			CostCentreCode =  "";
			TypeCode =  "";
			SubtypeCode =  "";
			Reference =  "";
			InputBy =  "";
			TransType =  "";
			Comment =  "";
			TransReference =  "";
			CurrencyCode =  "";
			SourceCompany =  "";
			ItemDescription =  "";
			NominalProjectCode =  "";
			NominalDepartmentCode =  "";
			LedgerTransactionType =  "";
			PostingId =  "";
			// Now() is called once for each date, so the creation and modified stamps come from
			// two separate calls.
			RecordCreationDate =  Now();

			RecordLastModifiedDate =  Now();

			// State 1 is the code that RecordStatusType reads back as Active.
			RecordStatus =  (short)1;

		}
		/// <summary>
		/// Fills the inherited RecordId from the inherited NewId() helper. The constructor calls
		/// this only when setRecordNewId is true.
		/// </summary>
		public void SetNewRecordId()
		{
			RecordId = NewId();
		}
		/// <summary>
		/// Only binds this record as the copy source. Nothing is copied until Into or
		/// AsNominalTransaction runs on the returned builder.
		/// </summary>
		public NominalTransactionCopyRecordRequest CopyRecord()
		{
			return new NominalTransactionCopyRecordRequest(this);
		}


		/// <summary>
		/// Each mapped column has a descriptive property plus an underscore twin named after the
		/// raw column. The twin is NotMapped and marked Obsolete with error set to true, so any
		/// code that references it fails to compile and points to the descriptive name.
		/// </summary>
		[Column("nt_acnt"), Display(Name="Account"), OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string NominalAccountCode { get; set; }
		[NotMapped, Obsolete("Use property 'NominalAccountCode' instead.", true)]
		public virtual string _nt_acnt { get; set; }

		[Column("nt_cntr"), Display(Name="Cost Centre")]
		public virtual string CostCentreCode { get; set; }
		[NotMapped, Obsolete("Use property 'CostCentreCode' instead.", true)]
		public virtual string _nt_cntr { get; set; }

		[Column("nt_type"), Display(Name="Type"), OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string TypeCode { get; set; }
		[NotMapped, Obsolete("Use property 'TypeCode' instead.", true)]
		public virtual string _nt_type { get; set; }

		[Column("nt_subt"), Display(Name="SubType"), OperaRequired(ErrorMessage = "SubType must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string SubtypeCode { get; set; }
		[NotMapped, Obsolete("Use property 'SubtypeCode' instead.", true)]
		public virtual string _nt_subt { get; set; }

		/// <summary>
		/// Range with typeof(decimal) parses the string bounds as decimals when validation runs. A
		/// journal number is accepted from -9999999 through 99999999 inclusive, so 100000000 is
		/// rejected.
		/// </summary>
		[Column("nt_jrnl"), Display(Name="Journal Number"), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal JournalNumber { get; set; }
		[NotMapped, Obsolete("Use property 'JournalNumber' instead.", true)]
		public virtual decimal _nt_jrnl { get; set; }

		[Column("nt_ref"), Display(Name="Reference")]
		public virtual string Reference { get; set; }
		[NotMapped, Obsolete("Use property 'Reference' instead.", true)]
		public virtual string _nt_ref { get; set; }

		[Column("nt_inp"), Display(Name="Input By")]
		public virtual string InputBy { get; set; }
		[NotMapped, Obsolete("Use property 'InputBy' instead.", true)]
		public virtual string _nt_inp { get; set; }

		[Column("nt_trtype"), Display(Name="Trans Type"), OperaRequired(ErrorMessage = "Trans Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string TransType { get; set; }
		[NotMapped, Obsolete("Use property 'TransType' instead.", true)]
		public virtual string _nt_trtype { get; set; }

		[Column("nt_cmnt"), Display(Name="Comment")]
		public virtual string Comment { get; set; }
		[NotMapped, Obsolete("Use property 'Comment' instead.", true)]
		public virtual string _nt_cmnt { get; set; }

		[Column("nt_trnref"), Display(Name="Trans. Reference")]
		public virtual string TransReference { get; set; }
		[NotMapped, Obsolete("Use property 'TransReference' instead.", true)]
		public virtual string _nt_trnref { get; set; }

		/// <summary>
		/// EntryDate is the only nullable column. SetDefaultValues leaves it null, and Into copies
		/// null through unchanged.
		/// </summary>
		[Column("nt_entr"), Display(Name="Entry Date")]
		public virtual DateTime? EntryDate { get; set; }
		[NotMapped, Obsolete("Use property 'EntryDate' instead.", true)]
		public virtual DateTime? _nt_entr { get; set; }

		/// <summary>
		/// The lower bound has one digit fewer than the upper bound, as with the other signed
		/// ranges here. For example, -99999999999999 fails while 99999999999999 passes.
		/// </summary>
		[Column("nt_value"), Display(Name="Value"), Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Value { get; set; }
		[NotMapped, Obsolete("Use property 'Value' instead.", true)]
		public virtual decimal _nt_value { get; set; }

		/// <summary>
		/// Year is both required and limited to -999 through 9999. The zero left by
		/// SetDefaultValues is inside this range.
		/// </summary>
		[Column("nt_year"), Display(Name="Year"), OperaRequired(ErrorMessage = "Year must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType), Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Year { get; set; }
		[NotMapped, Obsolete("Use property 'Year' instead.", true)]
		public virtual decimal _nt_year { get; set; }

		/// <summary>
		/// Period is only valid from 1 to 24. A record built with default values has 0 here and
		/// fails the Range check until a period is assigned.
		/// </summary>
		[Column("nt_period"), Display(Name="Period"), OperaRequired(ErrorMessage = "Period must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType), Range(typeof(decimal), "1", "24", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Period { get; set; }
		[NotMapped, Obsolete("Use property 'Period' instead.", true)]
		public virtual decimal _nt_period { get; set; }

		[Column("nt_rvrse"), Display(Name="Reversing Jrnl")]
		public virtual bool ReversingJournal { get; set; }
		[NotMapped, Obsolete("Use property 'ReversingJournal' instead.", true)]
		public virtual bool _nt_rvrse { get; set; }

		[Column("nt_prevyr"), Display(Name="Prev Year Transact")]
		public virtual bool PrevYearTransaction { get; set; }
		[NotMapped, Obsolete("Use property 'PrevYearTransaction' instead.", true)]
		public virtual bool _nt_prevyr { get; set; }

		[Column("nt_consol"), Display(Name="Consolidated")]
		public virtual bool Consolidated { get; set; }
		[NotMapped, Obsolete("Use property 'Consolidated' instead.", true)]
		public virtual bool _nt_consol { get; set; }

		[Column("nt_fcurr"), Display(Name="Currency")]
		public virtual string CurrencyCode { get; set; }
		[NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
		public virtual string _nt_fcurr { get; set; }

		/// <summary>
		/// The foreign-currency amount has its own range, one digit narrower than Value on each
		/// side.
		/// </summary>
		[Column("nt_fvalue"), Display(Name="Foreign Value"), Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignValue { get; set; }
		[NotMapped, Obsolete("Use property 'ForeignValue' instead.", true)]
		public virtual decimal _nt_fvalue { get; set; }

		/// <summary>
		/// The exchange rate is stored as a plain decimal bounded by -9999999999 and 99999999999.
		/// </summary>
		[Column("nt_fcrate"), Display(Name="Exchange Rate"), Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ExchangeRate { get; set; }
		[NotMapped, Obsolete("Use property 'ExchangeRate' instead.", true)]
		public virtual decimal _nt_fcrate { get; set; }

		[Column("nt_fcmult"), Display(Name="FC.Multiply")]
		public virtual bool ForeignCurrencyMultiply { get; set; }
		[NotMapped, Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
		public virtual bool _nt_fcmult { get; set; }

		/// <summary>
		/// Limited to 0 through 9, a single-digit count.
		/// </summary>
		[Column("nt_fcdec"), Display(Name="FC.Decimals"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal ForeignCurrencyDecimals { get; set; }
		[NotMapped, Obsolete("Use property 'ForeignCurrencyDecimals' instead.", true)]
		public virtual decimal _nt_fcdec { get; set; }

		[Column("nt_srcco"), Display(Name="Source Company")]
		public virtual string SourceCompany { get; set; }
		[NotMapped, Obsolete("Use property 'SourceCompany' instead.", true)]
		public virtual string _nt_srcco { get; set; }

		[Column("nt_cdesc"), Display(Name="Item description")]
		public virtual string ItemDescription { get; set; }
		[NotMapped, Obsolete("Use property 'ItemDescription' instead.", true)]
		public virtual string _nt_cdesc { get; set; }

		[Column("nt_project"), Display(Name="Nominal Project")]
		public virtual string NominalProjectCode { get; set; }
		[NotMapped, Obsolete("Use property 'NominalProjectCode' instead.", true)]
		public virtual string _nt_project { get; set; }

		[Column("nt_job"), Display(Name="Nominal Department")]
		public virtual string NominalDepartmentCode { get; set; }
		[NotMapped, Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
		public virtual string _nt_job { get; set; }

		[Column("nt_posttyp"), Display(Name="Ledger Transaction Type")]
		public virtual string LedgerTransactionType { get; set; }
		[NotMapped, Obsolete("Use property 'LedgerTransactionType' instead.", true)]
		public virtual string _nt_posttyp { get; set; }

		[Column("nt_pstgrp"), Display(Name="Posting Group"), Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PostingGroup { get; set; }
		[NotMapped, Obsolete("Use property 'PostingGroup' instead.", true)]
		public virtual decimal _nt_pstgrp { get; set; }

		[Column("nt_pstid"), Display(Name="Posting ID")]
		public virtual string PostingId { get; set; }
		[NotMapped, Obsolete("Use property 'PostingId' instead.", true)]
		public virtual string _nt_pstid { get; set; }

		[Column("nt_srcnlid"), Display(Name="Source Journal Id"), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal SourceJournalId { get; set; }
		[NotMapped, Obsolete("Use property 'SourceJournalId' instead.", true)]
		public virtual decimal _nt_srcnlid { get; set; }

		[Column("nt_recurr"), Display(Name="Recurring Jrnl")]
		public virtual bool RecurringJournal { get; set; }
		[NotMapped, Obsolete("Use property 'RecurringJournal' instead.", true)]
		public virtual bool _nt_recurr { get; set; }

		/// <summary>
		/// The range allows 0 to 9, but only 0 to 3 have names in PeriodPostedToIndicatorEnum and
		/// its display text. Values 4 to 9 pass validation yet read back as Unknown and as an empty
		/// string.
		/// </summary>
		[Column("nt_perpost"), Display(Name="Period Posted To Ind."), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal PeriodPostedToIndicator { get; set; }
		[NotMapped, Obsolete("Use property 'PeriodPostedToIndicator' instead.", true)]
		public virtual decimal _nt_perpost { get; set; }

		/// <summary>
		/// The range allows 0 to 9, but only 0 to 4 are named by RectificationEnum. A stored 5, for
		/// example, validates and then reads as Unknown.
		/// </summary>
		[Column("nt_rectify"), Display(Name="Rectification"), Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal Rectification { get; set; }
		[NotMapped, Obsolete("Use property 'Rectification' instead.", true)]
		public virtual decimal _nt_rectify { get; set; }

		[Column("nt_recjrnl"), Display(Name="Rectified Journal Number"), Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
		public virtual decimal RectifiedJournalNumber { get; set; }
		[NotMapped, Obsolete("Use property 'RectifiedJournalNumber' instead.", true)]
		public virtual decimal _nt_recjrnl { get; set; }

		[Column("nt_vatanal"), Display(Name="VAT Analysis")]
		public virtual bool VatAnalysis { get; set; }
		[NotMapped, Obsolete("Use property 'VatAnalysis' instead.", true)]
		public virtual bool _nt_vatanal { get; set; }

		[Column("nt_distrib"), Display(Name="By distribution")]
		public virtual bool ByDistribution { get; set; }
		[NotMapped, Obsolete("Use property 'ByDistribution' instead.", true)]
		public virtual bool _nt_distrib { get; set; }

		/// <summary>
		/// The audit dates are required. SetDefaultValues stamps both, but the parameterless
		/// constructor leaves them at DateTime.MinValue. Into never copies them.
		/// </summary>
		[Column("datecreated"), Display(Name="Date created"), OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual DateTime _datecreated { get; set; }

		[Column("datemodified"), Display(Name="Date modified"), OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual DateTime _datemodified { get; set; }

		/// <summary>
		/// The raw state code behind RecordStatusType. Into copies it only when the RecordStatus
		/// field is selected.
		/// </summary>
		[Column("state"), Display(Name="State"), OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
		public virtual short _state { get; set; }


		/// <summary>
		/// Navigation properties for the account, department and project rows. The Fields enum has
		/// no entries for them, so the copy builder never copies them.
		/// </summary>
		[Display(Name="Nominal account")]
		public virtual NominalAccount Account { get; set; }

		[Display(Name="Nominal Department")]
		public virtual NominalDepartment NominalDepartment { get; set; }

		[Display(Name="Nominal Project")]
		public virtual NominalProject NominalProject { get; set; }


		/// <summary>
		/// Reads state 1 as Active, 2 as Deleted and 3 as Transaction, and any other value as
		/// UnknownType. The setter handles only Active and Deleted. Assigning Transaction or
		/// UnknownType leaves RecordStatus as it was, so setting Transaction on a row with state 1
		/// still reads back as Active.
		/// </summary>
		[NotMapped, Computed]
		public RecordStatusTypes RecordStatusType
		{
			get
			{
				short StatusActiveCode =  1;
				short StatusDeletedCode =  2;
				short StatusTransientCode =  3;
				if (RecordStatus == StatusActiveCode) return RecordStatusTypes.Active;
				if (RecordStatus == StatusDeletedCode) return RecordStatusTypes.Deleted;
				if (RecordStatus == StatusTransientCode) return RecordStatusTypes.Transaction;
				return RecordStatusTypes.UnknownType;
			}
			set {
				if (value == RecordStatusTypes.Active)
					RecordStatus =  1;
				if (value == RecordStatusTypes.Deleted)
					RecordStatus =  2;
			}
		}

		/// <summary>
		/// Compares TransType with exact, case-sensitive string equality, so "J" gives Journal but
		/// "j", "J " or the empty default gives Unknown. The setter writes the matching letter for
		/// the eight named values and leaves TransType untouched when Unknown is assigned.
		/// </summary>
		[Display(Name="Trans Type"), NotMapped, Computed]
		public NominalTransactionTransTypeEnums TransTypeEnum
		{
			get
			{
				if (TransType == "A") return NominalTransactionTransTypeEnums.CashBook;
				if (TransType == "B") return NominalTransactionTransTypeEnums.BroughtForward;
				if (TransType == "C") return NominalTransactionTransTypeEnums.Stock;
				if (TransType == "F") return NominalTransactionTransTypeEnums.Asset;
				if (TransType == "J") return NominalTransactionTransTypeEnums.Journal;
				if (TransType == "P") return NominalTransactionTransTypeEnums.Purchase;
				if (TransType == "S") return NominalTransactionTransTypeEnums.Sales;
				if (TransType == "W") return NominalTransactionTransTypeEnums.Payroll;
				return NominalTransactionTransTypeEnums.Unknown;
			}

			set {
				switch (value)
				{
					case NominalTransactionTransTypeEnums.CashBook: TransType =  "A"; break;
					case NominalTransactionTransTypeEnums.BroughtForward: TransType =  "B"; break;
					case NominalTransactionTransTypeEnums.Stock: TransType =  "C"; break;
					case NominalTransactionTransTypeEnums.Asset: TransType =  "F"; break;
					case NominalTransactionTransTypeEnums.Journal: TransType =  "J"; break;
					case NominalTransactionTransTypeEnums.Purchase: TransType =  "P"; break;
					case NominalTransactionTransTypeEnums.Sales: TransType =  "S"; break;
					case NominalTransactionTransTypeEnums.Payroll: TransType =  "W"; break;
				}
			}
		}

		/// <summary>
		/// Uses the same letter table as TransTypeEnum, but returns readable labels and an empty
		/// string for anything unmatched. Both properties must be kept in step when a letter is
		/// added.
		/// </summary>
		[Display(Name="Trans Type"), Computed]
		public virtual string TransTypeDisplayText
		{
			get
			{
				if (TransType == "A") return "CashBook";
				if (TransType == "B") return "Brought Forward";
				if (TransType == "C") return "Stock";
				if (TransType == "F") return "Asset";
				if (TransType == "J") return "Journal";
				if (TransType == "P") return "Purchase";
				if (TransType == "S") return "Sales";
				if (TransType == "W") return "Payroll";
				return "";
			}
		}

		/// <summary>
		/// Decimal equality ignores trailing zeros, so a stored 2.00 still matches 2.0m and reads
		/// as NextPeriod. Any other value, including fractions such as 1.5, reads as Unknown.
		/// Assigning Unknown leaves the stored number unchanged.
		/// </summary>
		[Display(Name="Period Posted To Ind."), NotMapped, Computed]
		public NominalTransactionPeriodPostedToIndicatorEnums PeriodPostedToIndicatorEnum
		{
			get
			{
				if (PeriodPostedToIndicator == 0.0m) return NominalTransactionPeriodPostedToIndicatorEnums.CurrentPeriod;
				if (PeriodPostedToIndicator == 1.0m) return NominalTransactionPeriodPostedToIndicatorEnums.PriorPeriod;
				if (PeriodPostedToIndicator == 2.0m) return NominalTransactionPeriodPostedToIndicatorEnums.NextPeriod;
				if (PeriodPostedToIndicator == 3.0m) return NominalTransactionPeriodPostedToIndicatorEnums.MoreThanOnePeriodAdvance;
				return NominalTransactionPeriodPostedToIndicatorEnums.Unknown;
			}

			set {
				switch (value)
				{
					case NominalTransactionPeriodPostedToIndicatorEnums.CurrentPeriod: PeriodPostedToIndicator =  0.0m; break;
					case NominalTransactionPeriodPostedToIndicatorEnums.PriorPeriod: PeriodPostedToIndicator =  1.0m; break;
					case NominalTransactionPeriodPostedToIndicatorEnums.NextPeriod: PeriodPostedToIndicator =  2.0m; break;
					case NominalTransactionPeriodPostedToIndicatorEnums.MoreThanOnePeriodAdvance: PeriodPostedToIndicator =  3.0m; break;
				}
			}
		}

		/// <summary>
		/// Uses the same 0 to 3 table as PeriodPostedToIndicatorEnum and returns an empty string
		/// for any other stored value.
		/// </summary>
		[Display(Name="Period Posted To Ind."), Computed]
		public virtual string PeriodPostedToIndicatorDisplayText
		{
			get
			{
				if (PeriodPostedToIndicator == 0.0m) return "Current period";
				if (PeriodPostedToIndicator == 1.0m) return "Prior period";
				if (PeriodPostedToIndicator == 2.0m) return "Next period";
				if (PeriodPostedToIndicator == 3.0m) return "More than one period advance";
				return "";
			}
		}

		/// <summary>
		/// Maps 0 to 4 onto the five named states and any other value onto Unknown. Assigning
		/// Unknown writes nothing, so Rectification keeps its previous number.
		/// </summary>
		[Display(Name="Rectification"), NotMapped, Computed]
		public NominalTransactionRectificationEnums RectificationEnum
		{
			get
			{
				if (Rectification == 0.0m) return NominalTransactionRectificationEnums.Standard;
				if (Rectification == 1.0m) return NominalTransactionRectificationEnums.Rectified;
				if (Rectification == 2.0m) return NominalTransactionRectificationEnums.Reversal;
				if (Rectification == 3.0m) return NominalTransactionRectificationEnums.Reposting;
				if (Rectification == 4.0m) return NominalTransactionRectificationEnums.Reanalysed;
				return NominalTransactionRectificationEnums.Unknown;
			}

			set {
				switch (value)
				{
					case NominalTransactionRectificationEnums.Standard: Rectification =  0.0m; break;
					case NominalTransactionRectificationEnums.Rectified: Rectification =  1.0m; break;
					case NominalTransactionRectificationEnums.Reversal: Rectification =  2.0m; break;
					case NominalTransactionRectificationEnums.Reposting: Rectification =  3.0m; break;
					case NominalTransactionRectificationEnums.Reanalysed: Rectification =  4.0m; break;
				}
			}
		}

		/// <summary>
		/// Returns the label for codes 0 to 4 and an empty string otherwise, in step with
		/// RectificationEnum.
		/// </summary>
		[Display(Name="Rectification"), Computed]
		public virtual string RectificationDisplayText
		{
			get
			{
				if (Rectification == 0.0m) return "Standard";
				if (Rectification == 1.0m) return "Rectified";
				if (Rectification == 2.0m) return "Reversal";
				if (Rectification == 3.0m) return "Reposting";
				if (Rectification == 4.0m) return "Reanalysed";
				return "";
			}
		}


		/// <summary>
		/// A fluent builder that copies column values from ParentEntity, the record CopyRecord was
		/// called on, into another NominalTransaction. The WithFields and ExceptFields filters
		/// decide which columns are copied.
		/// </summary>
		public class NominalTransactionCopyRecordRequest
		{
			private NominalTransaction ParentEntity { get; set; }
			private NominalTransaction TemplateSalesAccount { get; set; }
			/// <summary>
			/// An empty include list means every field is eligible. The exclude list is checked
			/// first and always wins over the include list.
			/// </summary>
			private List<Fields> IncludedFields { get; set; } = new List<Fields>();
			private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

			public NominalTransactionCopyRecordRequest(NominalTransaction entity)
			{
				ParentEntity = entity;
			}
			/// <summary>
			/// Replaces any earlier include list instead of adding to it, so a second WithFields
			/// call discards the first call's fields. The leading parameter forces at least one
			/// field. Duplicates are harmless because only Contains is used.
			/// </summary>
			public NominalTransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
			{
				IncludedFields = fields.ToList();
				IncludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Also replaces the earlier exclude list. Calling ExceptFields(Period) after
			/// ExceptFields(Year) leaves only Period excluded.
			/// </summary>
			public NominalTransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
			{
				ExcludedFields = fields.ToList();
				ExcludedFields.Add(field);
				return this;
			}
			/// <summary>
			/// Overwrites the given record, which is the destination despite the parameter name,
			/// one column at a time using the include/exclude rule. For example, WithFields(Value,
			/// Period).ExceptFields(Period) copies only Value. RecordId, the audit dates,
			/// ParentContext and the navigation properties are never touched, so the destination
			/// keeps its own identity.
			/// </summary>
			public void Into(NominalTransaction template)
			{
				if (!ExcludedFields.Contains(Fields.ByDistribution) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ByDistribution)))
					template.ByDistribution = ParentEntity.ByDistribution;
				if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
					template.Comment = ParentEntity.Comment;
				if (!ExcludedFields.Contains(Fields.Consolidated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Consolidated)))
					template.Consolidated = ParentEntity.Consolidated;
				if (!ExcludedFields.Contains(Fields.CostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CostCentreCode)))
					template.CostCentreCode = ParentEntity.CostCentreCode;
				if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
					template.CurrencyCode = ParentEntity.CurrencyCode;
				if (!ExcludedFields.Contains(Fields.EntryDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EntryDate)))
					template.EntryDate = ParentEntity.EntryDate;
				if (!ExcludedFields.Contains(Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate)))
					template.ExchangeRate = ParentEntity.ExchangeRate;
				if (!ExcludedFields.Contains(Fields.ForeignCurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecimals)))
					template.ForeignCurrencyDecimals = ParentEntity.ForeignCurrencyDecimals;
				if (!ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyMultiply)))
					template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
				if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue)))
					template.ForeignValue = ParentEntity.ForeignValue;
				if (!ExcludedFields.Contains(Fields.InputBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InputBy)))
					template.InputBy = ParentEntity.InputBy;
				if (!ExcludedFields.Contains(Fields.ItemDescription) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ItemDescription)))
					template.ItemDescription = ParentEntity.ItemDescription;
				if (!ExcludedFields.Contains(Fields.JournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.JournalNumber)))
					template.JournalNumber = ParentEntity.JournalNumber;
				if (!ExcludedFields.Contains(Fields.LedgerTransactionType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LedgerTransactionType)))
					template.LedgerTransactionType = ParentEntity.LedgerTransactionType;
				if (!ExcludedFields.Contains(Fields.NominalAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCode)))
					template.NominalAccountCode = ParentEntity.NominalAccountCode;
				if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
					template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
				if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode)))
					template.NominalProjectCode = ParentEntity.NominalProjectCode;
				if (!ExcludedFields.Contains(Fields.Period) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Period)))
					template.Period = ParentEntity.Period;
				if (!ExcludedFields.Contains(Fields.PeriodPostedToIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodPostedToIndicator)))
					template.PeriodPostedToIndicator = ParentEntity.PeriodPostedToIndicator;
				if (!ExcludedFields.Contains(Fields.PostingGroup) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostingGroup)))
					template.PostingGroup = ParentEntity.PostingGroup;
				if (!ExcludedFields.Contains(Fields.PostingId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostingId)))
					template.PostingId = ParentEntity.PostingId;
				if (!ExcludedFields.Contains(Fields.PrevYearTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrevYearTransaction)))
					template.PrevYearTransaction = ParentEntity.PrevYearTransaction;
				if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;
				if (!ExcludedFields.Contains(Fields.Rectification) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rectification)))
					template.Rectification = ParentEntity.Rectification;
				if (!ExcludedFields.Contains(Fields.RectifiedJournalNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RectifiedJournalNumber)))
					template.RectifiedJournalNumber = ParentEntity.RectifiedJournalNumber;
				if (!ExcludedFields.Contains(Fields.RecurringJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecurringJournal)))
					template.RecurringJournal = ParentEntity.RecurringJournal;
				if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference)))
					template.Reference = ParentEntity.Reference;
				if (!ExcludedFields.Contains(Fields.ReversingJournal) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReversingJournal)))
					template.ReversingJournal = ParentEntity.ReversingJournal;
				if (!ExcludedFields.Contains(Fields.SourceCompany) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceCompany)))
					template.SourceCompany = ParentEntity.SourceCompany;
				if (!ExcludedFields.Contains(Fields.SourceJournalId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SourceJournalId)))
					template.SourceJournalId = ParentEntity.SourceJournalId;
				if (!ExcludedFields.Contains(Fields.SubtypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SubtypeCode)))
					template.SubtypeCode = ParentEntity.SubtypeCode;
				if (!ExcludedFields.Contains(Fields.TransReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransReference)))
					template.TransReference = ParentEntity.TransReference;
				if (!ExcludedFields.Contains(Fields.TransType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransType)))
					template.TransType = ParentEntity.TransType;
				if (!ExcludedFields.Contains(Fields.TypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TypeCode)))
					template.TypeCode = ParentEntity.TypeCode;
				if (!ExcludedFields.Contains(Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Value)))
					template.Value = ParentEntity.Value;
				if (!ExcludedFields.Contains(Fields.VatAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatAnalysis)))
					template.VatAnalysis = ParentEntity.VatAnalysis;
				if (!ExcludedFields.Contains(Fields.Year) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Year)))
					template.Year = ParentEntity.Year;
			}
			/// <summary>
			/// Casting ParentContext to CompanyDatabase throws InvalidCastException if the context
			/// is of another type. Without a context, the target is a bare instance with no
			/// RecordId, empty strings left null and unset audit dates. Only the selected columns
			/// are then filled by Into.
			/// </summary>
			public NominalTransaction AsNominalTransaction()
			{
				var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalTransaction(false, true) : new NominalTransaction();
				Into(entity);
				return entity;
			}
		}
		/// <summary>
		/// One member for each column the builder can copy, with a matching branch in Into for
		/// each. A new copyable column needs both an entry here and a branch there, or filters
		/// naming it will have no effect.
		/// </summary>
		public enum Fields
		{
			ByDistribution,
			Comment,
			Consolidated,
			CostCentreCode,
			CurrencyCode,
			EntryDate,
			ExchangeRate,
			ForeignCurrencyDecimals,
			ForeignCurrencyMultiply,
			ForeignValue,
			InputBy,
			ItemDescription,
			JournalNumber,
			LedgerTransactionType,
			NominalAccountCode,
			NominalDepartmentCode,
			NominalProjectCode,
			Period,
			PeriodPostedToIndicator,
			PostingGroup,
			PostingId,
			PrevYearTransaction,
			RecordStatus,
			Rectification,
			RectifiedJournalNumber,
			RecurringJournal,
			Reference,
			ReversingJournal,
			SourceCompany,
			SourceJournalId,
			SubtypeCode,
			TransReference,
			TransType,
			TypeCode,
			Value,
			VatAnalysis,
			Year
		}
	}
}
