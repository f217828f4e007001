/*
 * Maps one row of the cdetl table onto an entity whose properties carry column names, display
 * labels, required markers and numeric ranges, and adds a way to copy chosen fields between
 * records. The context-taking constructor stores the context first, then optionally fills
 * defaults, then optionally assigns a new record id. Three unmapped properties turn the stored
 * RecordStatus number and Status code into enums or display text. CopyRecord returns a
 * StockPriceDetailCopyRecordRequest that holds the source instance. WithFields and ExceptFields
 * pick members of the Fields enum, and Into or AsStockPriceDetail then copies the chosen values
 * onto a target at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the string returned by both GetTableName and
    /// GetDatabaseTableName. Renaming one without the others makes the attribute mapping and the
    /// name reported by the methods disagree.
    /// </summary>
    [Table( "cdetl" )]
    [DebuggerDisplay( "StockPriceDetail [PriceGroupCode={PriceGroupCode}, StockReference={StockReference}, Description={Description}]" )]
    public class StockPriceDetail : CoreModelClass
    {		
		#region [CoreModelClass Implementations]

		/// <summary>
		/// Instance override required by CoreModelClass. It returns the same literal as the static
		/// GetDatabaseTableName, so code holding an instance and code holding only the type see the
		/// same name.
		/// </summary>
		public override string GetTableName()
        {
            return "cdetl";
        }

        /// <summary>
        /// Static counterpart usable without an instance. Keep it in step with GetTableName and the
        /// Table attribute.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "cdetl";
        }

		#endregion

		#region [Constructor(s)]

		/// <summary>
		/// This constructor assigns nothing itself. It does not call SetDefaultValues or
		/// SetNewRecordId, so Status must be assigned before StatusEnum or StatusDisplayText is
		/// read, since both call Status.Trim().
		/// </summary>
		public StockPriceDetail() : base()
        {
        }

        /// <summary>
        /// ParentContext is stored before either optional step. The two flags are independent:
        /// (true, false) gives defaults with no new id, and (false, true) gives an id with the
        /// string properties unset.
        /// </summary>
        public StockPriceDetail( CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId )
        {
            // Kept on the instance so that AsStockPriceDetail on a copy request can later cast it
            // back to CompanyDatabase and ask it for the target record.
            ParentContext = parentContext;

            // When false, string properties keep their initial null and the required date columns
            // keep DateTime's default value. Callers must then set Status before reading the
            // status properties.
            if( setDefaultValues )
                SetDefaultValues();

            // SetDefaultValues does not write RecordId, so either flag can be used alone without
            // affecting the other step.
            if( setRecordNewId )
                SetNewRecordId();
        }
		#endregion

		/// <summary>
		/// Sets all seven mapped string properties to empty rather than null, which keeps
		/// Status.Trim() in the status properties from throwing. It also stamps both audit dates
		/// with Now() and marks the record active. Decimals, flags and nullable dates are not
		/// touched, so on a new instance they stay zero, false and null.
		/// </summary>
		public void SetDefaultValues() 
		{
			PriceGroupCode = "";
			StockReference = "";
			Description = "";
			Status = "";
			CurrencyCode = "";
			TimeCreatedUpdated = "";
			OldPriceGroupCode = "";
			// These are the two OperaRequired date columns. A record built without defaults holds
			// DateTime's default value in both.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
			// 1 is the value RecordStatusType reads back as Active, so a defaulted record reports
			// RecordStatusTypes.Active.
			RecordStatus = 1;
		}

        /// <summary>
        /// Assigns RecordId from the base class's NewId(). Calling it again replaces any id already
        /// held.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy from this record. Nothing is copied until Into or
        /// AsStockPriceDetail is called on the returned request, and the request keeps a reference
        /// to this instance, so values are read at that later moment. A typical chain is
        /// source.CopyRecord().ExceptFields(Fields.StockReference).Into(target).
        /// </summary>
        public StockPriceDetailCopyRecordRequest CopyRecord()
        {
            return new StockPriceDetailCopyRecordRequest( this );
        }

        /// <summary>
        /// OperaRequired with TextType marks this as one of three required text columns, together
        /// with StockReference and Description.
        /// </summary>
        [Column( "cd_code" )]
        [Display( Name = "Price Group Code" )]
        [OperaRequired( ErrorMessage = "Price Group Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType )]
        public virtual string PriceGroupCode { get; set; }

        /// <summary>
        /// This alias pattern repeats after each mapped property. NotMapped keeps the raw
        /// column-named property out of the mapping, and Obsolete with error set to true makes any
        /// reference to it a compile error that points at the named property.
        /// </summary>
        [NotMapped]
        [Obsolete( "Use property 'PriceGroupCode' instead.", true )]
        public virtual string _cd_code { get; set; }

        [Column( "cd_ref" )]
        [Display( Name = "Stock Reference" )]
        [OperaRequired( ErrorMessage = "Stock Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType )]
        public virtual string StockReference { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'StockReference' instead.", true )]
        public virtual string _cd_ref { get; set; }

        [Column( "cd_desc" )]
        [Display( Name = "Description" )]
        [OperaRequired( ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType )]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'Description' instead.", true )]
        public virtual string _cd_desc { get; set; }

        /// <summary>
        /// Range is enforced only when a DataAnnotations validator runs on the instance; assigning
        /// an out-of-range value directly is not blocked. The lower bound -99999999 has one digit
        /// fewer than the upper bound 999999999.
        /// </summary>
        [Column( "cd_sell" )]
        [Display( Name = "Selling Price" )]
        [Range( typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'SellingPrice' instead.", true )]
        public virtual decimal _cd_sell { get; set; }

        /// <summary>
        /// Nullable, so null means no date is stored. SetDefaultValues leaves it null on a new
        /// record, as it does EndSaleDate.
        /// </summary>
        [Column( "cd_sdate1" )]
        [Display( Name = "Start Sale Date" )]
        public virtual DateTime? StartSaleDate { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'StartSaleDate' instead.", true )]
        public virtual DateTime? _cd_sdate1 { get; set; }

        [Column( "cd_sdate2" )]
        [Display( Name = "End Sale Date" )]
        public virtual DateTime? EndSaleDate { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'EndSaleDate' instead.", true )]
        public virtual DateTime? _cd_sdate2 { get; set; }

        /// <summary>
        /// Shares the single-price range of SellingPrice. The quantity-break price columns further
        /// down accept a range one digit wider on each side.
        /// </summary>
        [Column( "cd_ssell" )]
        [Display( Name = "Sale Price" )]
        [Range( typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'SalePrice' instead.", true )]
        public virtual decimal _cd_ssell { get; set; }

        /// <summary>
        /// Same single-price range again. Its nullable date partner is NextSpDate.
        /// </summary>
        [Column( "cd_nsell" )]
        [Display( Name = "Next Selling Price" )]
        [Range( typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal NextSellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'NextSellingPrice' instead.", true )]
        public virtual decimal _cd_nsell { get; set; }

        [Column( "cd_ndate" )]
        [Display( Name = "Next SP Date" )]
        public virtual DateTime? NextSpDate { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'NextSpDate' instead.", true )]
        public virtual DateTime? _cd_ndate { get; set; }

        /// <summary>
        /// The three discount flags are plain booleans with no range or required rule. A new record
        /// has them false whether or not defaults were applied, since SetDefaultValues does not set
        /// them.
        /// </summary>
        [Column( "cd_sett" )]
        [Display( Name = "Sett. Discount" )]
        public virtual bool SettlementDiscount { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'SettlementDiscount' instead.", true )]
        public virtual bool _cd_sett { get; set; }

        [Column( "cd_line" )]
        [Display( Name = "Line  Discount" )]
        public virtual bool LineDiscount { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'LineDiscount' instead.", true )]
        public virtual bool _cd_line { get; set; }

        [Column( "cd_over" )]
        [Display( Name = "Overall Discount" )]
        public virtual bool OverallDiscount { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'OverallDiscount' instead.", true )]
        public virtual bool _cd_over { get; set; }

        /// <summary>
        /// Quantity break values accept -99999 to 999999 when validated, narrower than any price
        /// range in this class. The same bounds repeat for QuantityBreak1 through QuantityBreak10.
        /// </summary>
        [Column( "cd_quan1" )]
        [Display( Name = "Qty Brk 1" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak1 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak1' instead.", true )]
        public virtual decimal _cd_quan1 { get; set; }

        [Column( "cd_quan2" )]
        [Display( Name = "Qty Brk 2" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak2 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak2' instead.", true )]
        public virtual decimal _cd_quan2 { get; set; }

        [Column( "cd_quan3" )]
        [Display( Name = "Qty Brk 3" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak3 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak3' instead.", true )]
        public virtual decimal _cd_quan3 { get; set; }

        [Column( "cd_quan4" )]
        [Display( Name = "Qty Brk 4" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak4 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak4' instead.", true )]
        public virtual decimal _cd_quan4 { get; set; }

        [Column( "cd_quan5" )]
        [Display( Name = "Qty Brk 5" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak5 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak5' instead.", true )]
        public virtual decimal _cd_quan5 { get; set; }

        [Column( "cd_quan6" )]
        [Display( Name = "Qty Brk 6" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak6 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak6' instead.", true )]
        public virtual decimal _cd_quan6 { get; set; }

        [Column( "cd_quan7" )]
        [Display( Name = "Qty Brk 7" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak7 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak7' instead.", true )]
        public virtual decimal _cd_quan7 { get; set; }

        [Column( "cd_quan8" )]
        [Display( Name = "Qty Brk 8" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak8 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak8' instead.", true )]
        public virtual decimal _cd_quan8 { get; set; }

        [Column( "cd_quan9" )]
        [Display( Name = "Qty Brk 9" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak9 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak9' instead.", true )]
        public virtual decimal _cd_quan9 { get; set; }

        [Column( "cd_quan10" )]
        [Display( Name = "Qty Brk 10" )]
        [Range( typeof(decimal), "-99999", "999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak10 { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak10' instead.", true )]
        public virtual decimal _cd_quan10 { get; set; }

        /// <summary>
        /// Prices tied to quantity breaks accept -999999999 to 9999999999, one digit wider than the
        /// SellingPrice range. For example, 1000000000 fails SellingPrice validation but passes
        /// here.
        /// </summary>
        [Column( "cd_sell1" )]
        [Display( Name = "Qty Brk 1 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak1SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak1SellingPrice' instead.", true )]
        public virtual decimal _cd_sell1 { get; set; }

        [Column( "cd_sell2" )]
        [Display( Name = "Qty Brk 2 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak2SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak2SellingPrice' instead.", true )]
        public virtual decimal _cd_sell2 { get; set; }

        [Column( "cd_sell3" )]
        [Display( Name = "Qty Brk 3 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak3SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak3SellingPrice' instead.", true )]
        public virtual decimal _cd_sell3 { get; set; }

        [Column( "cd_sell4" )]
        [Display( Name = "Qty Brk 4 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak4SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak4SellingPrice' instead.", true )]
        public virtual decimal _cd_sell4 { get; set; }

        [Column( "cd_sell5" )]
        [Display( Name = "Qty Brk 5 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak5SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak5SellingPrice' instead.", true )]
        public virtual decimal _cd_sell5 { get; set; }

        [Column( "cd_sell6" )]
        [Display( Name = "Qty Brk 6 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak6SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak6SellingPrice' instead.", true )]
        public virtual decimal _cd_sell6 { get; set; }

        [Column( "cd_sell7" )]
        [Display( Name = "Qty Brk 7 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak7SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak7SellingPrice' instead.", true )]
        public virtual decimal _cd_sell7 { get; set; }

        [Column( "cd_sell8" )]
        [Display( Name = "Qty Brk 8 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak8SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak8SellingPrice' instead.", true )]
        public virtual decimal _cd_sell8 { get; set; }

        [Column( "cd_sell9" )]
        [Display( Name = "Qty Brk 9 Sell.Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak9SellingPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak9SellingPrice' instead.", true )]
        public virtual decimal _cd_sell9 { get; set; }

        /// <summary>
        /// Callers must spell this one as QuantityBreak10SellingPric, both as a property and as a
        /// Fields member. The break-10 sale and next columns use the same ending.
        /// </summary>
        [Column( "cd_sell10" )]
        [Display( Name = "Qty Brk 10 Sell.Pric" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak10SellingPric { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak10SellingPric' instead.", true )]
        public virtual decimal _cd_sell10 { get; set; }

        /// <summary>
        /// Sale prices per quantity break use the same wide range as the break selling prices
        /// above.
        /// </summary>
        [Column( "cd_ssell1" )]
        [Display( Name = "Qty Brk 1 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak1SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak1SalePrice' instead.", true )]
        public virtual decimal _cd_ssell1 { get; set; }

        [Column( "cd_ssell2" )]
        [Display( Name = "Qty Brk 2 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak2SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak2SalePrice' instead.", true )]
        public virtual decimal _cd_ssell2 { get; set; }

        [Column( "cd_ssell3" )]
        [Display( Name = "Qty Brk 3 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak3SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak3SalePrice' instead.", true )]
        public virtual decimal _cd_ssell3 { get; set; }

        [Column( "cd_ssell4" )]
        [Display( Name = "Qty Brk 4 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak4SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak4SalePrice' instead.", true )]
        public virtual decimal _cd_ssell4 { get; set; }

        [Column( "cd_ssell5" )]
        [Display( Name = "Qty Brk 5 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak5SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak5SalePrice' instead.", true )]
        public virtual decimal _cd_ssell5 { get; set; }

        [Column( "cd_ssell6" )]
        [Display( Name = "Qty Brk 6 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak6SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak6SalePrice' instead.", true )]
        public virtual decimal _cd_ssell6 { get; set; }

        [Column( "cd_ssell7" )]
        [Display( Name = "Qty Brk 7 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak7SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak7SalePrice' instead.", true )]
        public virtual decimal _cd_ssell7 { get; set; }

        [Column( "cd_ssell8" )]
        [Display( Name = "Qty Brk 8 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak8SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak8SalePrice' instead.", true )]
        public virtual decimal _cd_ssell8 { get; set; }

        [Column( "cd_ssell9" )]
        [Display( Name = "Qty Brk 9 Sale Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak9SalePrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak9SalePrice' instead.", true )]
        public virtual decimal _cd_ssell9 { get; set; }

        [Column( "cd_ssell10" )]
        [Display( Name = "Qty Brk 10 Sale Pric" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak10SalePric { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak10SalePric' instead.", true )]
        public virtual decimal _cd_ssell10 { get; set; }

        /// <summary>
        /// Next prices per break also use the wide range. With ten properties each for selling,
        /// sale and next prices, there are thirty break price columns.
        /// </summary>
        [Column( "cd_nsell1" )]
        [Display( Name = "Qty Brk 1 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak1NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak1NextPrice' instead.", true )]
        public virtual decimal _cd_nsell1 { get; set; }

        [Column( "cd_nsell2" )]
        [Display( Name = "Qty Brk 2 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak2NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak2NextPrice' instead.", true )]
        public virtual decimal _cd_nsell2 { get; set; }

        [Column( "cd_nsell3" )]
        [Display( Name = "Qty Brk 3 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak3NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak3NextPrice' instead.", true )]
        public virtual decimal _cd_nsell3 { get; set; }

        [Column( "cd_nsell4" )]
        [Display( Name = "Qty Brk 4 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak4NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak4NextPrice' instead.", true )]
        public virtual decimal _cd_nsell4 { get; set; }

        [Column( "cd_nsell5" )]
        [Display( Name = "Qty Brk 5 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak5NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak5NextPrice' instead.", true )]
        public virtual decimal _cd_nsell5 { get; set; }

        [Column( "cd_nsell6" )]
        [Display( Name = "Qty Brk 6 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak6NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak6NextPrice' instead.", true )]
        public virtual decimal _cd_nsell6 { get; set; }

        [Column( "cd_nsell7" )]
        [Display( Name = "Qty Brk 7 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak7NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak7NextPrice' instead.", true )]
        public virtual decimal _cd_nsell7 { get; set; }

        [Column( "cd_nsell8" )]
        [Display( Name = "Qty Brk 8 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak8NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak8NextPrice' instead.", true )]
        public virtual decimal _cd_nsell8 { get; set; }

        [Column( "cd_nsell9" )]
        [Display( Name = "Qty Brk 9 Next Price" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak9NextPrice { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak9NextPrice' instead.", true )]
        public virtual decimal _cd_nsell9 { get; set; }

        [Column( "cd_nsell10" )]
        [Display( Name = "Qty Brk 10 Next Pric" )]
        [Range( typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal QuantityBreak10NextPric { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'QuantityBreak10NextPric' instead.", true )]
        public virtual decimal _cd_nsell10 { get; set; }

        /// <summary>
        /// Holds a short code that StatusEnum and StatusDisplayText read after trimming;
        /// SetDefaultValues makes it empty, which both read as not set. An unrecognised code can be
        /// stored but reads back as Unknown from StatusEnum and as empty text from
        /// StatusDisplayText.
        /// </summary>
        [Column( "cd_status" )]
        [Display( Name = "Status" )]
        public virtual string Status { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'Status' instead.", true )]
        public virtual string _cd_status { get; set; }

        /// <summary>
        /// Defaults to empty. It is not validated here and is copied like any other Fields member.
        /// </summary>
        [Column( "cd_curr" )]
        [Display( Name = "Currency Code" )]
        public virtual string CurrencyCode { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'CurrencyCode' instead.", true )]
        public virtual string _cd_curr { get; set; }

        /// <summary>
        /// Accepts 0 through 9 when validated. Because the type is decimal, a fractional value such
        /// as 2.5 is also inside the range.
        /// </summary>
        [Column( "cd_fundec" )]
        [Display( Name = "Foreign Unit Decimal" )]
        [Range( typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field" )]
        public virtual decimal ForeignUnitDecimal { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'ForeignUnitDecimal' instead.", true )]
        public virtual decimal _cd_fundec { get; set; }

        /// <summary>
        /// Nullable and not set by SetDefaultValues, unlike RecordCreationDate, so a new record has
        /// it null. Its time companion is the string TimeCreatedUpdated.
        /// </summary>
        [Column( "cd_date" )]
        [Display( Name = "Date Created/updated" )]
        public virtual DateTime? DateCreatedUpdated { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'DateCreatedUpdated' instead.", true )]
        public virtual DateTime? _cd_date { get; set; }

        /// <summary>
        /// Stored as text rather than a date or time type, and defaults to empty.
        /// </summary>
        [Column( "cd_time" )]
        [Display( Name = "Time Created/updated" )]
        public virtual string TimeCreatedUpdated { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'TimeCreatedUpdated' instead.", true )]
        public virtual string _cd_time { get; set; }

        /// <summary>
        /// Defaults to empty. It can be copied through Fields.OldPriceGroupCode, independently of
        /// PriceGroupCode.
        /// </summary>
        [Column( "cd_oldpl" )]
        [Display( Name = "Old Price Group Code" )]
        public virtual string OldPriceGroupCode { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'OldPriceGroupCode' instead.", true )]
        public virtual string _cd_oldpl { get; set; }

        [Column( "cd_descovr" )]
        [Display( Name = "Description override" )]
        public virtual bool DescriptionOverride { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'DescriptionOverride' instead.", true )]
        public virtual bool _cd_descovr { get; set; }

        [Column( "cd_descuds" )]
        [Display( Name = "Description run by UDS" )]
        public virtual bool DescriptionRunByUds { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'DescriptionRunByUds' instead.", true )]
        public virtual bool _cd_descuds { get; set; }

        /// <summary>
        /// Required date set to Now() by SetDefaultValues. It has no Fields member, so copy
        /// requests never carry it and the target keeps its own creation date.
        /// </summary>
        [Column( "datecreated" )]
        [Display( Name = "Date created" )]
        [OperaRequired( ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'RecordCreationDate' instead.", true )]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Also set by SetDefaultValues and also absent from Fields, so a copy leaves the target's
        /// modified date alone.
        /// </summary>
        [Column( "datemodified" )]
        [Display( Name = "Date modified" )]
        [OperaRequired( ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType )]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'RecordLastModifiedDate' instead.", true )]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The raw record state number, which RecordStatusType reads as 1 Active, 2 Deleted and 3
        /// Transaction. Unlike the two audit dates it is a Fields member, so a copy carries the
        /// source state unless it is excluded.
        /// </summary>
        [Column( "state" )]
        [Display( Name = "State" )]
        [OperaRequired( ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType )]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete( "Use property 'RecordStatus' instead.", true )]
        public virtual short _state { get; set; }

		#region [Navigation Properties]

		/// <summary>
		/// Neither navigation property is a Fields member, so a copy request leaves both as they
		/// are on the target.
		/// </summary>
		[Display( Name ="Price List" )]
		public virtual StockPriceList StockPriceList { get; set; }
		
		[Display( Name ="Names (Stk)" )]
		public virtual StockItem StockItem { get; set; }

		#endregion

        #region[Not Mapped Properties]

        /// <summary>
        /// Derived from RecordStatus and not mapped to a column. The getter reads the number on
        /// each access, so it reflects the current RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local constants name the three stored values the getter recognises. The setter
                // writes the literals 1 and 2 directly, so changing a code means editing both
                // places.
                const short recordStatusTypeActive = 1;
                const short recordStatusTypeDeleted = 2;
                const short recordStatusTypeTransaction = 3;

                // The checks run in order and return on the first match. For example, RecordStatus
                // 3 fails the first two tests and yields Transaction.
                if( RecordStatus == recordStatusTypeActive )
                    return RecordStatusTypes.Active;

                if( RecordStatus == recordStatusTypeDeleted )
                    return RecordStatusTypes.Deleted;

                if( RecordStatus == recordStatusTypeTransaction )
                    return RecordStatusTypes.Transaction;

                // Any other number, such as 0 on a record built without defaults, reads as
                // UnknownType.
                return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType
                // matches no case and leaves RecordStatus as it was, so reading the property back
                // can give a different value from the one assigned.
                switch( value )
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
        /// Not mapped; turns the trimmed Status code into an enum. Status must be non-null, since
        /// every check calls Status.Trim().
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display( Name = "Status" )]
        public StockPriceDetailStatusEnums StatusEnum
        {
            get
            {
                // Because of the trim, a padded value such as "A " matches the same as "A". A
                // blank or whitespace-only Status gives NotSet.
                if( Status.Trim() == "" )
                    return StockPriceDetailStatusEnums.NotSet;
                
                if( Status.Trim() == "A" )
                    return StockPriceDetailStatusEnums.Added;

                if( Status.Trim() == "E" )
                    return StockPriceDetailStatusEnums.Edited;
                
                if( Status.Trim() == "I" )
                    return StockPriceDetailStatusEnums.Inserted;
                
                // Reached for any other non-blank code, for example "X".
                return StockPriceDetailStatusEnums.Unknown;
            }
            set
            {
                // The setter writes single-letter codes without padding. Assigning Unknown matches
                // no case and leaves Status unchanged.
                switch( value )
                {
                    case StockPriceDetailStatusEnums.NotSet:
                        Status = "";
                        break;
                    case StockPriceDetailStatusEnums.Added:
                        Status = "A";
                        break;
                    case StockPriceDetailStatusEnums.Edited:
                        Status = "E";
                        break;
                    case StockPriceDetailStatusEnums.Inserted:
                        Status = "I";
                        break;
                }
            }
        }

        /// <summary>
        /// Text counterpart to StatusEnum using the same trimmed codes. It likewise throws
        /// NullReferenceException when Status is null, and it has no setter.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display( Name = "Status" )]
        public virtual string StatusDisplayText
        {
            get
            {
                if( Status.Trim() == "" )
                    return "Not Set";

                if( Status.Trim() == "A" )
                    return "Added";

                if( Status.Trim() == "E" )
                    return "Edited";

                if( Status.Trim() == "I" )
                    return "Inserted";

                // An unrecognised code yields an empty string, which differs from the "Not Set"
                // text returned for a blank Status.
                return "";
            }
        }

        #endregion

        /// <summary>
        /// Builder returned by CopyRecord. It holds the source record and two field lists, and
        /// while both lists are empty Into copies every Fields member.
        /// </summary>
        public class StockPriceDetailCopyRecordRequest
        {
            #region [Private Properties]

            /// <summary>
            /// The source record whose values Into reads. It is set once in the constructor.
            /// </summary>
            private StockPriceDetail ParentEntity { get; set; }
            private StockPriceDetail TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means no include filter; a non-empty list restricts copying to its
            /// members.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Checked before the include list in Into, so a field present in both lists is not
            /// copied.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            #endregion

            #region [Constructor(s)]

            /// <summary>
            /// Stores the reference only; no values are read until Into runs.
            /// </summary>
            public StockPriceDetailCopyRecordRequest( StockPriceDetail entity )
            {
                ParentEntity = entity;
            }

            #endregion

            #region [Public Methods]

            /// <summary>
            /// Replaces, rather than extends, any include list from an earlier call. The required
            /// first parameter ensures at least one field is named. For example,
            /// WithFields(Fields.SellingPrice, Fields.SalePrice) builds the list [SalePrice,
            /// SellingPrice].
            /// </summary>
            public StockPriceDetailCopyRecordRequest WithFields( Fields field, params Fields[] fields )
            {
                // ToList builds a new list from the params array, so later changes to a caller's
                // array do not affect it.
                IncludedFields = fields.ToList();

                // The required argument is added after the params values. Order does not matter,
                // because Into only tests membership.
                IncludedFields.Add( field );

                return this;
            }

            /// <summary>
            /// Replaces the exclude list in the same way WithFields replaces the include list.
            /// Calling ExceptFields(Fields.Status) and then ExceptFields(Fields.Description)
            /// excludes only Description.
            /// </summary>
            public StockPriceDetailCopyRecordRequest ExceptFields( Fields field, params Fields[] fields )
            {
                ExcludedFields = fields.ToList();

                ExcludedFields.Add( field );

                return this;
            }

            /// <summary>
            /// Overwrites the selected properties of the target with the source's current values
            /// and leaves the others untouched. A field is copied when it is not excluded and the
            /// include list is empty or contains it. For example, WithFields(SellingPrice,
            /// SalePrice).ExceptFields(SalePrice) copies only SellingPrice, while
            /// ExceptFields(Status) alone copies everything but Status. RecordId, both audit dates
            /// and the navigation properties are never copied, and a null template throws at the
            /// first copied property.
            /// </summary>
            public void Into( StockPriceDetail template )
            {
                // The blocks below each repeat this same two-part test for one Fields member. A
                // new column needs both a Fields member and a matching block here, or it is never
                // copied.
                if( !ExcludedFields.Contains( Fields.CurrencyCode )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.CurrencyCode ) ) )
                    template.CurrencyCode = ParentEntity.CurrencyCode;

                if( !ExcludedFields.Contains( Fields.DateCreatedUpdated )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.DateCreatedUpdated ) ) )
                    template.DateCreatedUpdated = ParentEntity.DateCreatedUpdated;

                if( !ExcludedFields.Contains( Fields.Description )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Description ) ) )
                    template.Description = ParentEntity.Description;

                if( !ExcludedFields.Contains( Fields.DescriptionOverride )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.DescriptionOverride ) ) )
                    template.DescriptionOverride = ParentEntity.DescriptionOverride;

                if( !ExcludedFields.Contains( Fields.DescriptionRunByUds )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.DescriptionRunByUds ) ) )
                    template.DescriptionRunByUds = ParentEntity.DescriptionRunByUds;

                if( !ExcludedFields.Contains( Fields.EndSaleDate )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.EndSaleDate ) ) )
                    template.EndSaleDate = ParentEntity.EndSaleDate;

                if( !ExcludedFields.Contains( Fields.ForeignUnitDecimal )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.ForeignUnitDecimal ) ) )
                    template.ForeignUnitDecimal = ParentEntity.ForeignUnitDecimal;

                if( !ExcludedFields.Contains( Fields.LineDiscount )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.LineDiscount ) ) )
                    template.LineDiscount = ParentEntity.LineDiscount;

                if( !ExcludedFields.Contains( Fields.NextSellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.NextSellingPrice ) ) )
                    template.NextSellingPrice = ParentEntity.NextSellingPrice;

                if( !ExcludedFields.Contains( Fields.NextSpDate )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.NextSpDate ) ) )
                    template.NextSpDate = ParentEntity.NextSpDate;

                if( !ExcludedFields.Contains( Fields.OldPriceGroupCode )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.OldPriceGroupCode ) ) )
                    template.OldPriceGroupCode = ParentEntity.OldPriceGroupCode;

                if( !ExcludedFields.Contains( Fields.OverallDiscount )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.OverallDiscount ) ) )
                    template.OverallDiscount = ParentEntity.OverallDiscount;

                if( !ExcludedFields.Contains( Fields.PriceGroupCode )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.PriceGroupCode ) ) )
                    template.PriceGroupCode = ParentEntity.PriceGroupCode;

                if( !ExcludedFields.Contains( Fields.QuantityBreak1 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak1 ) ) )
                    template.QuantityBreak1 = ParentEntity.QuantityBreak1;

                // QuantityBreak10 sits between QuantityBreak1 and QuantityBreak1NextPrice,
                // following the enum's ordering. Block order does not affect the result, because
                // each block writes a different property.
                if( !ExcludedFields.Contains( Fields.QuantityBreak10 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak10 ) ) )
                    template.QuantityBreak10 = ParentEntity.QuantityBreak10;

                if( !ExcludedFields.Contains( Fields.QuantityBreak10NextPric )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak10NextPric ) ) )
                    template.QuantityBreak10NextPric = ParentEntity.QuantityBreak10NextPric;

                if( !ExcludedFields.Contains( Fields.QuantityBreak10SalePric )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak10SalePric ) ) )
                    template.QuantityBreak10SalePric = ParentEntity.QuantityBreak10SalePric;

                if( !ExcludedFields.Contains( Fields.QuantityBreak10SellingPric )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak10SellingPric ) ) )
                    template.QuantityBreak10SellingPric = ParentEntity.QuantityBreak10SellingPric;

                if( !ExcludedFields.Contains( Fields.QuantityBreak1NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak1NextPrice ) ) )
                    template.QuantityBreak1NextPrice = ParentEntity.QuantityBreak1NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak1SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak1SalePrice ) ) )
                    template.QuantityBreak1SalePrice = ParentEntity.QuantityBreak1SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak1SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak1SellingPrice ) ) )
                    template.QuantityBreak1SellingPrice = ParentEntity.QuantityBreak1SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak2 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak2 ) ) )
                    template.QuantityBreak2 = ParentEntity.QuantityBreak2;

                if( !ExcludedFields.Contains( Fields.QuantityBreak2NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak2NextPrice ) ) )
                    template.QuantityBreak2NextPrice = ParentEntity.QuantityBreak2NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak2SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak2SalePrice ) ) )
                    template.QuantityBreak2SalePrice = ParentEntity.QuantityBreak2SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak2SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak2SellingPrice ) ) )
                    template.QuantityBreak2SellingPrice = ParentEntity.QuantityBreak2SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak3 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak3 ) ) )
                    template.QuantityBreak3 = ParentEntity.QuantityBreak3;

                if( !ExcludedFields.Contains( Fields.QuantityBreak3NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak3NextPrice ) ) )
                    template.QuantityBreak3NextPrice = ParentEntity.QuantityBreak3NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak3SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak3SalePrice ) ) )
                    template.QuantityBreak3SalePrice = ParentEntity.QuantityBreak3SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak3SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak3SellingPrice ) ) )
                    template.QuantityBreak3SellingPrice = ParentEntity.QuantityBreak3SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak4 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak4 ) ) )
                    template.QuantityBreak4 = ParentEntity.QuantityBreak4;

                if( !ExcludedFields.Contains( Fields.QuantityBreak4NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak4NextPrice ) ) )
                    template.QuantityBreak4NextPrice = ParentEntity.QuantityBreak4NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak4SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak4SalePrice ) ) )
                    template.QuantityBreak4SalePrice = ParentEntity.QuantityBreak4SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak4SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak4SellingPrice ) ) )
                    template.QuantityBreak4SellingPrice = ParentEntity.QuantityBreak4SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak5 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak5 ) ) )
                    template.QuantityBreak5 = ParentEntity.QuantityBreak5;

                if( !ExcludedFields.Contains( Fields.QuantityBreak5NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak5NextPrice ) ) )
                    template.QuantityBreak5NextPrice = ParentEntity.QuantityBreak5NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak5SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak5SalePrice ) ) )
                    template.QuantityBreak5SalePrice = ParentEntity.QuantityBreak5SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak5SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak5SellingPrice ) ) )
                    template.QuantityBreak5SellingPrice = ParentEntity.QuantityBreak5SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak6 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak6 ) ) )
                    template.QuantityBreak6 = ParentEntity.QuantityBreak6;

                if( !ExcludedFields.Contains( Fields.QuantityBreak6NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak6NextPrice ) ) )
                    template.QuantityBreak6NextPrice = ParentEntity.QuantityBreak6NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak6SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak6SalePrice ) ) )
                    template.QuantityBreak6SalePrice = ParentEntity.QuantityBreak6SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak6SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak6SellingPrice ) ) )
                    template.QuantityBreak6SellingPrice = ParentEntity.QuantityBreak6SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak7 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak7 ) ) )
                    template.QuantityBreak7 = ParentEntity.QuantityBreak7;

                if( !ExcludedFields.Contains( Fields.QuantityBreak7NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak7NextPrice ) ) )
                    template.QuantityBreak7NextPrice = ParentEntity.QuantityBreak7NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak7SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak7SalePrice ) ) )
                    template.QuantityBreak7SalePrice = ParentEntity.QuantityBreak7SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak7SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak7SellingPrice ) ) )
                    template.QuantityBreak7SellingPrice = ParentEntity.QuantityBreak7SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak8 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak8 ) ) )
                    template.QuantityBreak8 = ParentEntity.QuantityBreak8;

                if( !ExcludedFields.Contains( Fields.QuantityBreak8NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak8NextPrice ) ) )
                    template.QuantityBreak8NextPrice = ParentEntity.QuantityBreak8NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak8SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak8SalePrice ) ) )
                    template.QuantityBreak8SalePrice = ParentEntity.QuantityBreak8SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak8SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak8SellingPrice ) ) )
                    template.QuantityBreak8SellingPrice = ParentEntity.QuantityBreak8SellingPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak9 )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak9 ) ) )
                    template.QuantityBreak9 = ParentEntity.QuantityBreak9;

                if( !ExcludedFields.Contains( Fields.QuantityBreak9NextPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak9NextPrice ) ) )
                    template.QuantityBreak9NextPrice = ParentEntity.QuantityBreak9NextPrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak9SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak9SalePrice ) ) )
                    template.QuantityBreak9SalePrice = ParentEntity.QuantityBreak9SalePrice;

                if( !ExcludedFields.Contains( Fields.QuantityBreak9SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.QuantityBreak9SellingPrice ) ) )
                    template.QuantityBreak9SellingPrice = ParentEntity.QuantityBreak9SellingPrice;

                // RecordStatus is copied by default, so copying a record in state 2 gives a target
                // in state 2 unless Fields.RecordStatus is excluded.
                if( !ExcludedFields.Contains( Fields.RecordStatus )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.RecordStatus ) ) )
                    template.RecordStatus = ParentEntity.RecordStatus;

                if( !ExcludedFields.Contains( Fields.SalePrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SalePrice ) ) )
                    template.SalePrice = ParentEntity.SalePrice;

                if( !ExcludedFields.Contains( Fields.SellingPrice )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SellingPrice ) ) )
                    template.SellingPrice = ParentEntity.SellingPrice;

                if( !ExcludedFields.Contains( Fields.SettlementDiscount )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.SettlementDiscount ) ) )
                    template.SettlementDiscount = ParentEntity.SettlementDiscount;

                if( !ExcludedFields.Contains( Fields.StartSaleDate )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.StartSaleDate ) ) )
                    template.StartSaleDate = ParentEntity.StartSaleDate;

                // Copies the raw code, so StatusEnum and StatusDisplayText on the target then
                // match the source's.
                if( !ExcludedFields.Contains( Fields.Status )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.Status ) ) )
                    template.Status = ParentEntity.Status;

                if( !ExcludedFields.Contains( Fields.StockReference )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.StockReference ) ) )
                    template.StockReference = ParentEntity.StockReference;

                // Unlike RecordCreationDate and RecordLastModifiedDate, the created/updated date
                // and time columns can be copied.
                if( !ExcludedFields.Contains( Fields.TimeCreatedUpdated )
                    && ( IncludedFields.Count == 0 || IncludedFields.Contains( Fields.TimeCreatedUpdated ) ) )
                    template.TimeCreatedUpdated = ParentEntity.TimeCreatedUpdated;
            }

            /// <summary>
            /// Creates a new target and fills it through Into, using the current include and
            /// exclude lists. When the source has a context, the target comes from that context's
            /// GetNewStockPriceDetail(false, true); otherwise the parameterless constructor is
            /// used, so string properties that are not copied stay null.
            /// </summary>
            public StockPriceDetail AsStockPriceDetail()
            {
                StockPriceDetail template;

                // The cast requires the context to be a CompanyDatabase; a context of any other
                // type throws InvalidCastException.
                if( ParentEntity.ParentContext != null )
                    template = ( (CompanyDatabase)ParentEntity.ParentContext ).GetNewStockPriceDetail( false, true );
                else
                    template = new StockPriceDetail();

                // Runs after creation, so the copied values overwrite whatever the new record was
                // given when it was created.
                Into( template );

                // The returned record is separate from the source; later changes to either do not
                // affect the other.
                return template;
            }

            #endregion
        }

        /// <summary>
        /// Lists the properties a copy request can select. RecordId, RecordCreationDate,
        /// RecordLastModifiedDate and the navigation properties are not members, so they can be
        /// neither selected nor copied.
        /// </summary>
        public enum Fields
        {
			/// <summary>
			/// Members are in alphabetical order, which places the break-10 names between
			/// QuantityBreak1 and QuantityBreak1NextPrice.
			/// </summary>
			CurrencyCode,
            DateCreatedUpdated,
            Description,
            DescriptionOverride,
            DescriptionRunByUds,
            EndSaleDate,
            ForeignUnitDecimal,
            LineDiscount,
            NextSellingPrice,
            NextSpDate,
            OldPriceGroupCode,
            OverallDiscount,
            PriceGroupCode,
            QuantityBreak1,
            QuantityBreak10,
            QuantityBreak10NextPric,
            QuantityBreak10SalePric,
            QuantityBreak10SellingPric,
            QuantityBreak1NextPrice,
            QuantityBreak1SalePrice,
            QuantityBreak1SellingPrice,
            QuantityBreak2,
            QuantityBreak2NextPrice,
            QuantityBreak2SalePrice,
            QuantityBreak2SellingPrice,
            QuantityBreak3,
            QuantityBreak3NextPrice,
            QuantityBreak3SalePrice,
            QuantityBreak3SellingPrice,
            QuantityBreak4,
            QuantityBreak4NextPrice,
            QuantityBreak4SalePrice,
            QuantityBreak4SellingPrice,
            QuantityBreak5,
            QuantityBreak5NextPrice,
            QuantityBreak5SalePrice,
            QuantityBreak5SellingPrice,
            QuantityBreak6,
            QuantityBreak6NextPrice,
            QuantityBreak6SalePrice,
            QuantityBreak6SellingPrice,
            QuantityBreak7,
            QuantityBreak7NextPrice,
            QuantityBreak7SalePrice,
            QuantityBreak7SellingPrice,
            QuantityBreak8,
            QuantityBreak8NextPrice,
            QuantityBreak8SalePrice,
            QuantityBreak8SellingPrice,
            QuantityBreak9,
            QuantityBreak9NextPrice,
            QuantityBreak9SalePrice,
            QuantityBreak9SellingPrice,
            RecordStatus,
            SalePrice,
            SellingPrice,
            SettlementDiscount,
            StartSaleDate,
            Status,
            StockReference,
            TimeCreatedUpdated,
		}
    }
}
